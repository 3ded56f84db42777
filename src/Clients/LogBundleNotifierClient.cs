/*
 * Tells the bundle-upload endpoint that a log bundle notification is ready. It posts the
 * notification as gzip-compressed JSON and passes the hashed license key as a query parameter. The
 * URL comes from the log bundle tweaks, which are read on each call, and failures are logged and
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Web;

using CallHomeServerAPI.Abstractions;

using Ixdavan.Infra;
using Ixdavan.Infra.Extensions;
using Ixdavan.Infra.Log;

namespace CallHomeServerAPI.Clients
{
    /// <summary>
    /// Create a log upload notification.
    /// </summary>
    public class LogBundleNotifierClient : ILogBundleNotifier
    {
        /// <summary>
        /// Name of the query parameter that carries the hashed license key.
        /// </summary>
        private const string HASHED_KEY_PARAM_NAME = "hashedKey";

        public void NotifyBundle(LogUploadedNotification logUploadedNotification, string hashedLicenseKey)
        {
            try
            {
                var url = GetUrl();
                // RestClientInfra.AddParams joins key=value pairs without escaping, so the key is
                // URL-encoded here. For example, a '+' or '=' in the key becomes %2b or %3d and
                // cannot split or change the query string.
                var urlEncodedHashedKey = HttpUtility.UrlEncode(hashedLicenseKey);
                // The resulting request URL has the form path?hashedKey=<encoded key>.
                var optionalUrlParams = new Dictionary<string, string>() { { HASHED_KEY_PARAM_NAME, urlEncodedHashedKey } };
                s_logger.Info($"Send logUploadedNotification={logUploadedNotification} to {url}");
                var result = RestClientInfra.SimplePost(url, logUploadedNotification,
                    optionalUrlParams, bCompressRequestBody: true);
                s_logger.Info($"result={result}");
            }
            catch (Exception ex)
            {
                s_logger.Error(ex, "exception caught");
                throw;
            }
        }

        private static string GetUrl()
        {
            var protocol = Tweaks.Get<CallHomeTweaksRepository>().LogBundleNotifierUseHttps.Value ? "https" : "http";
            var path = Tweaks.Get<CallHomeTweaksRepository>().LogBundleNotifierPath.Value
                .RemoveLeadingSlashIfExist();
            var host = Tweaks.Get<CallHomeTweaksRepository>().LogBundleNotifierHost.Value;
            var port = Tweaks.Get<CallHomeTweaksRepository>().LogBundleNotifierPort.Value;
            var protocolWithHost = $"{protocol}://{host}:{port}";
            return $"{protocolWithHost}/{path}";
        }

        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
    }
}
