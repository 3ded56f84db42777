/*
 * Asks a remote endpoint whether a newer version can be downloaded, by posting the caller's query
 * and returning the endpoint's reply. The address is rebuilt from tweak settings on every call. No
 * exception is caught here, so transport or decoding failures reach the caller.
 */
using CallHomeServerAPI.Abstractions;
using Ixdavan.Infra;
using Ixdavan.Infra.Extensions;
using Ixdavan.Infra.Log;
using Ixdavan.Zvm.Common.CallHome;

namespace CallHomeServerAPI.Clients
{
    public class VersionAvailableCheckerClient : IVersionAvailableChecker
    {

        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// gets if a new version is available to download
        /// </summary>
        /// <param name="newVersionAvailableQuery">query containing version information</param>
        /// <returns></returns>
        public NewVersionAvailableNotification CheckForUpdates(NewVersionAvailableQuery newVersionAvailableQuery)
        {
            var url = GetUrl();
            // The query is logged before the post, so it appears in the log even when the call
            // fails.
            s_logger.Info($"Send newVersionAvailableQuery={newVersionAvailableQuery} to {url}");
            NewVersionAvailableNotification response = RestClientInfra.SimplePost<NewVersionAvailableQuery, NewVersionAvailableNotification>(url, newVersionAvailableQuery, null, false);
            s_logger.Info($"response={response}");
            return response;
        }

        private static string GetUrl()
        {
            var protocol = Tweaks.Get<CallHomeTweaksRepository>().VersionAvailableCheckerUseHttps.Value ? "https" : "http";
            var apiPath = Tweaks.Get<CallHomeTweaksRepository>().VersionAvailableCheckerPath.Value.RemoveLeadingSlashIfExist();
            var host = Tweaks.Get<CallHomeTweaksRepository>().VersionAvailableCheckerHost.Value;
            var port = Tweaks.Get<CallHomeTweaksRepository>().VersionAvailableCheckerPort.Value;
            var prefixApiUrl = $"{protocol}://{host}:{port}";
            return $"{prefixApiUrl}/{apiPath}";
        }


    }
}
