using Ixdavan.Zvm.Common.CallHome;

namespace CallHomeServerAPI.Abstractions
{
    /// <summary>
    /// Checks whether a newer version can be downloaded, answering each query with a notification
    /// object rather than a flag.
    /// </summary>
    public interface IVersionAvailableChecker
    {
        /// <summary>
        /// gets if a new version is available to download
        /// </summary>
        /// <param name="newVersionAvailableQuery">query containing version information</param>
        /// <returns></returns>
        NewVersionAvailableNotification CheckForUpdates(NewVersionAvailableQuery newVersionAvailableQuery);
    }
}
