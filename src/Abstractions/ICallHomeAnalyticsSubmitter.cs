using Ixdavan.Zvm.Common.LogCollection;

namespace CallHomeServerAPI.Abstractions
{
    /// <summary>
    /// Call Home notifier for Analytics dashboard
    /// </summary>
    public interface ICallHomeAnalyticsSubmitter
    {
        /// <summary>
        /// Hands log collection version details to the Analytics dashboard; nothing is returned to
        /// the caller.
        /// </summary>
        void NotifyVersionInfo(LogCollectionVersionInfo logCollectionVersionInfo);
    }
}
