/*
 * Registers the endpoint settings for five remote call-home services with the tweaks store and
 * exposes a reference to each setting. Every service gets the same four settings: host, relative
 * path, HTTPS switch and port. Each client builds its URL from its own four values when it sends a
 * request. The defaults come from CallHomeCommonParameters, so out of the box all services share
 * one host, use HTTPS on port 443 and differ only in path.
 */
using Ixdavan.Infra;
using Ixdavan.Infra.Configuration.Tweaks;

namespace CallHomeServerAPI
{
    internal sealed class CallHomeTweaksRepository : TweaksRepositoryBase
    {
        /// <summary>
        /// Each RegisterTweak call passes a distinct tweak name, a default value and a description,
        /// and its returned reference is stored in a get-only property. Because all registrations
        /// run here, every property is set once the constructor returns and cannot be reassigned
        /// later.
        /// </summary>
        public CallHomeTweaksRepository(ITweaksStore store) : base(store)
        {
            // Version checker group; its default path is the CheckForUpdates endpoint path from
            // CallHomeCommonParameters.
            VersionAvailableCheckerHost = store.RegisterTweak("t_versionAvailableCheckerHost",
                CallHomeCommonParameters.CallHomeDefaultHost, "host to use for sending requests to version available checker service");
            VersionAvailableCheckerPath = store.RegisterTweak("t_versionAvailableCheckerPath",
                CallHomeCommonParameters.VersionAvailableCheckerPath, "path to use for sending requests to version available checker service");
            VersionAvailableCheckerUseHttps = store.RegisterTweak("t_versionAvailableCheckerUseHttps",
                true, "protocol to use for sending requests to version available checker service. if value is true use Https else use Http");
            // The default port, 443, matches the HTTPS default registered just above.
            VersionAvailableCheckerPort = store.RegisterTweak("t_versionAvailableCheckerPort",
                CallHomeCommonParameters.HttpsPort, "port to use for sending requests to version available checker service");

            // Log bundle group, read by LogBundleNotifierClient.GetUrl on every bundle
            // notification.
            LogBundleNotifierHost = store.RegisterTweak("t_logBundleNotifierHost",
                CallHomeCommonParameters.CallHomeDefaultHost, "host to use for sending requests to log bundle notifier service");
            LogBundleNotifierPath = store.RegisterTweak("t_logBundleNotifierPath",
                CallHomeCommonParameters.LogBundleNotifierPath, "path to use for sending requests to log bundle notifier service");
            LogBundleNotifierUseHttps = store.RegisterTweak("t_logBundleNotifierUseHttps",
                true, "protocol to use for sending requests to log bundle notifier service. if value is true use Https else use Http");
            LogBundleNotifierPort = store.RegisterTweak("t_logBundleNotifierPort",
                CallHomeCommonParameters.HttpsPort, "port to use for sending requests to log bundle notifier service");

            // Billing group, read by BillingNotifierClient.GetUrl for both plain and cloud billing
            // updates.
            BillingNotifierHost = store.RegisterTweak("t_billingNotifierHost",
                CallHomeCommonParameters.CallHomeDefaultHost, "host to use for sending requests to Billing notifier service");
            BillingNotifierPath = store.RegisterTweak("t_billingNotifierPath",
                CallHomeCommonParameters.BillingNotifierPath, "path to use for sending requests to Billing notifier service");
            BillingNotifierUseHttps = store.RegisterTweak("t_billingNotifierUseHttps",
                true, "protocol to use for sending requests to Billing notifier service. if value is true use Https else use Http");
            BillingNotifierPort = store.RegisterTweak("t_billingNotifierPort",
                CallHomeCommonParameters.HttpsPort, "port to use for sending requests to Billing notifier service");

            // Supported-updates provider group, with the CheckUpdates endpoint as its default
            // path.
            SupportedEsxUpdatesProviderHost = store.RegisterTweak("t_supportedEsxUpdatesProviderHost",
                CallHomeCommonParameters.CallHomeDefaultHost, "host to use for sending requests to supported esx updates provider service");
            SupportedEsxUpdatesProviderPath = store.RegisterTweak("t_supportedEsxUpdatesProviderPath",
                CallHomeCommonParameters.SupportedEsxUpdatesProviderPath, "path to use for sending requests to supported esx updates provider service");
            SupportedEsxUpdatesProviderUseHttps = store.RegisterTweak("t_supportedEsxUpdatesProviderUseHttps",
                true, "protocol to use for sending requests to supported esx updates provider service. if value is true use Https else use Http");
            SupportedEsxUpdatesProviderPort = store.RegisterTweak("t_supportedEsxUpdatesProviderPort",
                CallHomeCommonParameters.HttpsPort, "port to use for sending requests to supported esx updates provider service");

            // Analytics submitter group, read by CallHomeAnalyticsSubmitterClient.GetUrl when
            // version info is posted.
            CallHomeAnalyticsSubmitterHost = store.RegisterTweak("t_callHomeAnalyticsSubmitterHost",
                CallHomeCommonParameters.CallHomeDefaultHost, "host to use for sending requests to call home analytics submitter");
            CallHomeAnalyticsSubmitterPath = store.RegisterTweak("t_callHomeAnalyticsSubmitterPath",
                CallHomeCommonParameters.CallHomeAnalyticsSubmitterPath, "path to use for sending requests to call home analytics submitter service");
            CallHomeAnalyticsSubmitterUseHttps = store.RegisterTweak("t_callHomeAnalyticsSubmitterUseHttps",
                true, "protocol to use for sending requests to call home analytics submitter service. if value is true use Https else use Http");
            CallHomeAnalyticsSubmitterPort = store.RegisterTweak("t_callHomeAnalyticsSubmitterPort",
                CallHomeCommonParameters.HttpsPort, "port to use for sending requests to call home analytics submitter service");
        }

        /// <summary>
        /// These properties hold TweakRef wrappers rather than plain values. Callers read .Value at
        /// the moment of use, as each client's GetUrl does on every request.
        /// </summary>
        public TweakRef<string> VersionAvailableCheckerHost { get; }
        public TweakRef<string> VersionAvailableCheckerPath { get; }
        public TweakRef<bool> VersionAvailableCheckerUseHttps { get; }
        public TweakRef<int> VersionAvailableCheckerPort { get; }

        public TweakRef<string> LogBundleNotifierHost { get; }
        public TweakRef<string> LogBundleNotifierPath { get; }
        public TweakRef<bool> LogBundleNotifierUseHttps { get; }
        public TweakRef<int> LogBundleNotifierPort { get; }

        public TweakRef<string> BillingNotifierHost { get; }
        public TweakRef<string> BillingNotifierPath { get; }
        public TweakRef<bool> BillingNotifierUseHttps { get; }
        public TweakRef<int> BillingNotifierPort { get; }

        public TweakRef<string> SupportedEsxUpdatesProviderHost { get; }
        public TweakRef<string> SupportedEsxUpdatesProviderPath { get; }
        public TweakRef<bool> SupportedEsxUpdatesProviderUseHttps { get; }
        public TweakRef<int> SupportedEsxUpdatesProviderPort { get; }

        public TweakRef<string> CallHomeAnalyticsSubmitterHost { get; }
        public TweakRef<string> CallHomeAnalyticsSubmitterPath { get; }
        public TweakRef<bool> CallHomeAnalyticsSubmitterUseHttps { get; }
        public TweakRef<int> CallHomeAnalyticsSubmitterPort { get; }
    }
}
