using Ixdavan.Zvm.Common.CallHome;

namespace CallHomeServerAPI.Abstractions
{
    public interface IBillingNotifier
    {
        /// <summary>
        /// notifies that a new billing is ready
        /// </summary>
        /// <param name="callHomeBillingUpdate">bundle data</param>
        void NotifyBilling(CallHomeBillingUpdate callHomeBillingUpdate);

        /// <summary>
        /// Carries several per-site updates in one call; the tests expect one POST per update, in
        /// list order.
        /// </summary>
        void NotifyZcmCloudBilling(ZcmCallHomeBillingUpdate zcmCallHomeBillingUpdate);
    }
}
