// Stands in for the Ixdavan call-home server, which can't be had here: it serves the paths of
// CallHomeCommonParameters over http on localhost, answering from a list of releases and their ESX versions.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

using CallHomeServerAPI;
using Ixdavan.Zvm.Common;
using Ixdavan.Zvm.Common.CallHome;
using Ixdavan.Zvm.Common.VirtualizationManager.VCenter;
using Newtonsoft.Json;

namespace CallHomeServer
{
    public record ReceivedRequest(string PathAndQuery, bool Gzipped, string Body);

    public class CallHomeServerStandIn
    {
        /// <param name="port">port to listen on, at http://localhost:port/</param>
        /// <param name="releases">each Ixdavan release with the ESX versions it supports</param>
        public CallHomeServerStandIn(int port, Dictionary<Version, List<Version>> releases)
        {
            m_releases = releases;
            m_listener.Prefixes.Add($"http://localhost:{port}/");
        }

        public List<ReceivedRequest> Requests { get; } = new List<ReceivedRequest>();

        public static Dictionary<Version, List<Version>> LoadReleases(string path)
        {
            var releases = JsonConvert.DeserializeObject<Dictionary<string, List<string>>>(File.ReadAllText(path));
            return releases.ToDictionary(release => Version.Parse(release.Key), release => release.Value.Select(Version.Parse).ToList());
        }

        public void Start()
        {
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                var context = m_listener.GetContext();
                var request = context.Request;
                var gzipped = request.Headers["Content-encoding"] == "gzip";
                var body = gzipped ? new GZipStream(request.InputStream, CompressionMode.Decompress) : request.InputStream;
                var json = new StreamReader(body).ReadToEnd();
                Console.WriteLine($"{request.Url.PathAndQuery} {json}");
                Requests.Add(new ReceivedRequest(request.Url.PathAndQuery, gzipped, json));
                Answer(context.Response, request.Url.AbsolutePath.TrimStart('/'), json);
            }
        }

        private void Answer(HttpListenerResponse response, string path, string json)
        {
            var answer = "";
            switch (path)
            {
                case CallHomeCommonParameters.VersionAvailableCheckerPath:
                    answer = Serialize(CheckForUpdates(Deserialize<NewVersionAvailableQuery>(json)));
                    break;
                case CallHomeCommonParameters.SupportedEsxUpdatesProviderPath:
                    answer = Serialize(GetSupportedEsxUpdates(Deserialize<IxdavanVersion>(json)));
                    break;
                case CallHomeCommonParameters.BillingNotifierPath:
                case CallHomeCommonParameters.LogBundleNotifierPath:
                case CallHomeCommonParameters.CallHomeAnalyticsSubmitterPath:
                    break;
                default:
                    response.StatusCode = (int)HttpStatusCode.NotFound;
                    break;
            }
            var bytes = Encoding.UTF8.GetBytes(answer);
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        private NewVersionAvailableNotification CheckForUpdates(NewVersionAvailableQuery query)
        {
            var newest = m_releases.Keys.Where(version => version > query.CurrentVersion.Version).Max();
            return new NewVersionAvailableNotification(newest != null, newest == null ? null : new IxdavanVersion(newest));
        }

        private SupportedEsxUpdates GetSupportedEsxUpdates(IxdavanVersion ixdavanVersion)
        {
            m_releases.TryGetValue(ixdavanVersion.Version, out var esxVersions);
            var supportedVersions = (esxVersions ?? new List<Version>()).Select(version => new HostVersion(version)).ToList();
            return new SupportedEsxUpdates(supportedVersions);
        }

        private static T Deserialize<T>(string json) => JsonConvert.DeserializeObject<T>(json, RestClientInfra.CallHomeJsonSerializerSetting);

        private static string Serialize(object value) => JsonConvert.SerializeObject(value, RestClientInfra.CallHomeJsonSerializerSetting);

        private readonly Dictionary<Version, List<Version>> m_releases;
        private readonly HttpListener m_listener = new HttpListener();
    }
}
