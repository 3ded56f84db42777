/*
 * Gathers the outgoing call-home operations in one contract: reporting version info and billing
 * updates, and asking for available updates. Only CheckForUpdates returns a reply.
 */
using Ixdavan.Zvm.Common.CallHome;
using Ixdavan.Zvm.Common.LogCollection;

namespace CallHomeServerAPI
{
    public interface ICallHomeNotifier
    {
        void NotifyVersionInfo(LogCollectionVersionInfo versionInfo);

        void NotifyBilling(CallHomeBillingUpdate callHomeBillingUpdate);

        NewVersionAvailableNotification CheckForUpdates(NewVersionAvailableQuery newVersionAvailableQuery);

        void NotifyZcmCloudBilling(ZcmCallHomeBillingUpdate zcmCallHomeBillingUpdate);
    }
}
