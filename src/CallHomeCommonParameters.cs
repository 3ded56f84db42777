/*
 * Holds the fixed defaults that the call-home tweaks start from: the standard HTTP and HTTPS port
 * numbers, a service name, one shared default host, and a relative request path for each remote
 * endpoint.
 */
namespace CallHomeServerAPI
{
    public class CallHomeCommonParameters
    {
        public const int HttpPort = 80;
        public const int HttpsPort = 443;
        public const string ServiceName = "IxdavanCallHome";

        public const string CallHomeDefaultHost = "ch3.callhome.example";
        public const string VersionAvailableCheckerPath = "ZvrVersionsAvailable/NewVersionAvailableController/CheckForUpdates";
        public const string BillingNotifierPath = "Billing/BillingController/SubmitBilling";
        public const string LogBundleNotifierPath = "BundleUploads/BundleUploadController/HandleBundle";
        public const string SupportedEsxUpdatesProviderPath = "SupportedUpdates/SupportedUpdates/CheckUpdates";
        public const string CallHomeAnalyticsSubmitterPath = "CallhomeAnalytics/CallhomeAnalyticsController/SubmitAnalytics";
    }
}
