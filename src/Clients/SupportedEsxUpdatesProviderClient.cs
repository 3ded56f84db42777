using System;
using CallHomeServerAPI.Abstractions;
using Ixdavan.Infra;
using Ixdavan.Infra.Extensions;
using Ixdavan.Infra.Log;
using Ixdavan.Zvm.Common;

namespace CallHomeServerAPI.Clients
{
    /// <summary>
    /// supported ESX updates 
    /// I decided to separate the client from the actual handlers for several reason:
    /// 1. The server and the client are using different parameters than the other clients (with/without session)
    /// 2. To avoid future problem with the Login RestClient. (it can be renamed etc.) and to avoid Login Logic. 
    /// </summary>
    public class SupportedEsxUpdatesProviderClient : ISupportedEsxUpdatesProvider
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// retrieves all the supported ESX updates.
        /// </summary>
        /// <returns>SupportedEsxUpdates</returns>
        public SupportedEsxUpdates GetSupportedEsxUpdates(IxdavanVersion ixdavanVersion)
        {
            // The catch only logs; "throw;" rethrows the original exception with its stack trace.
            // That covers a non-success HTTP status, which SimplePostRaw turns into an Exception,
            // and bad JSON.
            try
            {
                var url = GetUrl();
                s_logger.Info($"Send ixdavanVersion={ixdavanVersion} to {url}");
                // the compress request body flag is set to false.
                SupportedEsxUpdates response =
                    RestClientInfra
                        .SimplePost<IxdavanVersion, SupportedEsxUpdates>(url, ixdavanVersion, null, false);

                s_logger.Info($"result={response}");
                return response;

            }
            catch (Exception e)
            {
                s_logger.Error(e, "exception caught");
                throw;
            }

        }


        /// <summary>
        /// generates the url
        /// </summary>
        /// <returns></returns>
        private static string GetUrl()
        {
            // The URL is rebuilt from the tweaks on every call and never cached here, so a changed
            // tweak applies to the next call.
            var protocol = Tweaks.Get<CallHomeTweaksRepository>().SupportedEsxUpdatesProviderUseHttps.Value ? "https" : "http";
            var apiPath = Tweaks.Get<CallHomeTweaksRepository>().SupportedEsxUpdatesProviderPath.Value.RemoveLeadingSlashIfExist();
            var host = Tweaks.Get<CallHomeTweaksRepository>().SupportedEsxUpdatesProviderHost.Value;
            var port = Tweaks.Get<CallHomeTweaksRepository>().SupportedEsxUpdatesProviderPort.Value;
            string prefixApiUrl = $"{protocol}://{host}:{port}";
            return $"{prefixApiUrl}/{apiPath}";
        }

    }
}
