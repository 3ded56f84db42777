/*
 * Sends log-collection version info to the analytics endpoint, which is where
 * CallHomeNotifier.NotifyVersionInfo routes it. It builds the URL from the analytics tweaks, posts
 * the object as gzip-compressed JSON through RestClientInfra, and logs the request and the raw
 * response body. Any exception, including one for a non-success HTTP status, is logged and
 * rethrown to the caller.
 */
using System;

using CallHomeServerAPI.Abstractions;

using Ixdavan.Infra;
using Ixdavan.Infra.Extensions;
using Ixdavan.Infra.Log;
using Ixdavan.Zvm.Common.LogCollection;

namespace CallHomeServerAPI.Clients
{
    public class CallHomeAnalyticsSubmitterClient : ICallHomeAnalyticsSubmitter
    {
        public void NotifyVersionInfo(LogCollectionVersionInfo logCollectionVersionInfo)
        {
            try
            {
                var url = GetUrl();
                s_logger.Info($"Send logCollectionVersionInfo={logCollectionVersionInfo} to {url}");
                var result = RestClientInfra.SimplePost(url, logCollectionVersionInfo, null, bCompressRequestBody: true);
                s_logger.Info($"result={result}");

            }
            catch (Exception ex)
            {
                s_logger.Error(ex, "exception caught");
                // A bare throw keeps the original stack trace, so the caller sees the same failure
                // after it has been logged.
                throw;
            }
        }

        private static string GetUrl()
        {
            // Builds the same URL shape as the other clients, using the analytics tweaks; the
            // defaults give https on port 443.
            var protocol = Tweaks.Get<CallHomeTweaksRepository>().CallHomeAnalyticsSubmitterUseHttps.Value ? "https" : "http";
            var path = Tweaks.Get<CallHomeTweaksRepository>().CallHomeAnalyticsSubmitterPath.Value
                .RemoveLeadingSlashIfExist();
            var host = Tweaks.Get<CallHomeTweaksRepository>().CallHomeAnalyticsSubmitterHost.Value;
            var port = Tweaks.Get<CallHomeTweaksRepository>().CallHomeAnalyticsSubmitterPort.Value;
            var protocolWithHost = $"{protocol}://{host}:{port}";
            return $"{protocolWithHost}/{path}";
        }

        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
    }
}
