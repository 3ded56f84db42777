/*
 * Posts billing updates as gzip-compressed JSON to the billing endpoint, building the URL from the
 * billing tweaks on every call. A cloud billing update is split into the entries of
 * UpdatesFromZvms, and each entry is posted on its own. Every failure is logged and then rethrown.
 */
using System;

using CallHomeServerAPI.Abstractions;

using Ixdavan.Infra;
using Ixdavan.Infra.Extensions;
using Ixdavan.Infra.Log;
using Ixdavan.Zvm.Common.CallHome;

namespace CallHomeServerAPI.Clients
{
    public class BillingNotifierClient : IBillingNotifier
    {
        public void NotifyBilling(CallHomeBillingUpdate callHomeBillingUpdate)
        {
            try
            {
                var url = GetUrl();
                s_logger.Info($"Send callHomeBillingUpdate={callHomeBillingUpdate} to {url}");
                // No response type argument is given, so the overload with one type argument is
                // chosen and the result is the raw response body string. A non-success status
                // throws from inside this call.
                var result = RestClientInfra.SimplePost(url, callHomeBillingUpdate, null, bCompressRequestBody: true);
                s_logger.Info($"result={result}");

            }
            catch (Exception ex)
            {
                s_logger.Error(ex, "exception caught");
                throw;
            }
        }

        public void NotifyZcmCloudBilling(ZcmCallHomeBillingUpdate zcmCallHomeBillingUpdate)
        {
            // Entries are posted in order. NotifyBilling rethrows, so the first failure stops the
            // loop: earlier entries have already been posted and later ones are not sent. An empty
            // list sends nothing.
            foreach (var callHomeBillingUpdate in zcmCallHomeBillingUpdate.UpdatesFromZvms)
            {
                NotifyBilling(callHomeBillingUpdate);
            }
        }

        private static string GetUrl()
        {
            var protocol = Tweaks.Get<CallHomeTweaksRepository>().BillingNotifierUseHttps.Value ? "https" : "http";
            var path = Tweaks.Get<CallHomeTweaksRepository>().BillingNotifierPath.Value
                .RemoveLeadingSlashIfExist();
            var host = Tweaks.Get<CallHomeTweaksRepository>().BillingNotifierHost.Value;
            var port = Tweaks.Get<CallHomeTweaksRepository>().BillingNotifierPort.Value;
            var protocolWithHost = $"{protocol}://{host}:{port}";
            return $"{protocolWithHost}/{path}";
        }

        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
    }
}
