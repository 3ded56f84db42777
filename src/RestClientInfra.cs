/*
 * Performs the HTTP POSTs for the call-home clients. It serializes a request object to JSON with
 * shared settings, appends optional query parameters to the URL, sends the body plain or
 * gzip-compressed, and turns a non-success status into an exception. The shared settings register
 * converters for site statistics dictionaries, host version dictionaries and System.Version, and
 * DictionaryAsListJsonSerializer reuses the same settings for its inner list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;

using Ixdavan.Zvm.Common;
using Ixdavan.Zvm.Common.LogCollection;
using Ixdavan.Zvm.Common.SiteControl;
using Ixdavan.Zvm.Common.VirtualizationManager.VCenter;

namespace CallHomeServerAPI
{
    public class RestClientInfra
    {
        /// <summary>
        /// Built once by the static initializer and shared by every post and by
        /// DictionaryAsListJsonSerializer.
        /// </summary>
        internal static readonly JsonSerializerSettings CallHomeJsonSerializerSetting = GetJsonSerializerSettings();

        public static TResponse SimplePost<TRequest, TResponse>(string url, TRequest request,
            Dictionary<string, string> optionalUrlParameters, bool bCompressRequestBody = false)
        {
            url = AddParams(url, optionalUrlParameters);
            var postData = JsonConvert.SerializeObject(request, CallHomeJsonSerializerSetting);
            var response = SimplePostRaw(url, postData, bCompressRequestBody);
            return JsonConvert.DeserializeObject<TResponse>(response, CallHomeJsonSerializerSetting);
        }

        /// <summary>
        /// Calls that give no response type argument resolve to this overload, because TResponse
        /// cannot be inferred from the arguments; it returns the raw response body.
        /// </summary>
        public static string SimplePost<TRequest>(string url, TRequest request,
            Dictionary<string, string> optionalUrlParameters, bool bCompressRequestBody = false)
        {
            url = AddParams(url, optionalUrlParameters);
            var postData = JsonConvert.SerializeObject(request, CallHomeJsonSerializerSetting);
            return SimplePostRaw(url, postData, bCompressRequestBody);
        }

        private static string SimplePostRaw(string url, string data, bool bCompressRequestBody)
        {
            var client = new System.Net.Http.HttpClient();
            System.Net.Http.HttpContent content = CreateHttpRequestContent(data, bCompressRequestBody);
            // The async post is waited on synchronously, so the calling thread blocks until the
            // response arrives.
            var response = client.PostAsync(url, content).GetAwaiter().GetResult();
            if (response.IsSuccessStatusCode == false)
            {
                var exceptMessage = string.Format("POST failed to url {0} with status code {1}",
                    url, response.StatusCode);
                throw new Exception(exceptMessage);
            }

            // Reached only on a 2xx status; the response body is returned as text.
            return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
        }

        private static System.Net.Http.HttpContent CreateHttpRequestContent(string data, bool bCompressRequestBody)
        {
            return bCompressRequestBody ? CreateCompressedHttpRequestContent(data) :
                new System.Net.Http.StringContent(data, System.Text.Encoding.UTF8, "application/json");
        }

        private static System.Net.Http.HttpContent CreateCompressedHttpRequestContent(string data)
        {
            var compressedStream = new System.IO.MemoryStream();
            using (var stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(data)))
            {
                // The gzip stream must be disposed, which happens at the end of this using block,
                // before ToArray so that its final bytes are written. MemoryStream.ToArray still
                // works after the gzip stream has closed the underlying stream.
                using (var gzipStream = new System.IO.Compression.GZipStream(compressedStream, System.IO.Compression.CompressionMode.Compress))
                {
                    stream.CopyTo(gzipStream);
                }
            }

            var content = new System.Net.Http.ByteArrayContent(compressedStream.ToArray());
            content.Headers.Add("Content-encoding", "gzip");
            return content;
        }

        private static string AddParams(string url, Dictionary<string, string> @params)
        {
            if (@params == null || @params.Any() == false)
            {
                return url;
            }
            List<string> formatedParams = @params.Select((kvp) => string.Format("{0}={1}", kvp.Key, kvp.Value)).ToList();
            // Example: the parameters {a: 1, b: 2} give url?a=1&b=2. Keys and values are inserted
            // as given, without escaping, in the dictionary's enumeration order.
            return string.Format("{0}?{1}", url, formatedParams.Aggregate((x, y) => x + "&" + y));
        }

        private static JsonSerializerSettings GetJsonSerializerSettings()
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();

            settings.Converters.Add(new DictionaryAsListJsonSerializer<SiteIdentifier, LogCollectionSiteStatisticalInfo>());
            settings.Converters.Add(new DictionaryAsListJsonSerializer<HostVersion, int>());
            settings.Converters.Add(new SystemVersionSerializer());

            return settings;
        }
    }
}
