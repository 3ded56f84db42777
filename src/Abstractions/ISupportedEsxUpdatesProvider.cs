using Ixdavan.Zvm.Common;

namespace CallHomeServerAPI.Abstractions
{
    /// <summary>
    /// The supported ESX updates are looked up for a given Ixdavan version, not globally.
    /// </summary>
    public interface ISupportedEsxUpdatesProvider
    {
        /// <summary>
        /// retrieves all the supported ESX updates
        /// </summary>
        /// <returns>SupportedEsxUpdates</returns>
        SupportedEsxUpdates GetSupportedEsxUpdates(IxdavanVersion ixdavanVersion);
    }
}
