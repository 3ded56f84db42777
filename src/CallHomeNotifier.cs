/*
 * Gives callers one entry point for call-home traffic by passing each request to one of three
 * injected services. Version info goes to the analytics submitter, both kinds of billing go to the
 * billing notifier, and update checks go to the version checker, whose reply is returned
 * unchanged. Apart from these references it keeps no state and adds no error handling, so any
 * exception from a service reaches the caller.
 */
using Ixdavan.Zvm.Common.CallHome;
using Ixdavan.Zvm.Common.LogCollection;

using CallHomeServerAPI.Abstractions;

namespace CallHomeServerAPI
{
    public class CallHomeNotifier : ICallHomeNotifier
    {
        /// <summary>
        /// The arguments are stored without null checks, so a null service fails only when one of
        /// its methods is first called.
        /// </summary>
        public CallHomeNotifier(IVersionAvailableChecker versionAvailableChecker,
            ICallHomeAnalyticsSubmitter callHomeAnalyticsSubmitter,
            IBillingNotifier billingNotifier)
        {
            m_versionAvailableChecker = versionAvailableChecker;
            m_callHomeAnalyticsSubmitter = callHomeAnalyticsSubmitter;
            m_billingNotifier = billingNotifier;
        }

        public void NotifyVersionInfo(LogCollectionVersionInfo versionInfo)
        {
            m_callHomeAnalyticsSubmitter.NotifyVersionInfo(versionInfo);
        }

        public void NotifyBilling(CallHomeBillingUpdate callHomeBillingUpdate)
        {
            m_billingNotifier.NotifyBilling(callHomeBillingUpdate);
        }

        public NewVersionAvailableNotification CheckForUpdates(NewVersionAvailableQuery newVersionAvailableQuery)
        {
            return m_versionAvailableChecker.CheckForUpdates(newVersionAvailableQuery);
        }

        public void NotifyZcmCloudBilling(ZcmCallHomeBillingUpdate zcmCallHomeBillingUpdate)
        {
            m_billingNotifier.NotifyZcmCloudBilling(zcmCallHomeBillingUpdate);
        }

        private readonly IVersionAvailableChecker m_versionAvailableChecker;
        private readonly ICallHomeAnalyticsSubmitter m_callHomeAnalyticsSubmitter;
        private readonly IBillingNotifier m_billingNotifier;
    }
}
