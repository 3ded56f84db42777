namespace CallHomeServerAPI.Abstractions
{
    /// <summary>
    /// LogUploadNotifier Interface 
    /// </summary>
    public interface ILogBundleNotifier
    {
        /// <summary>
        /// notifies that a new bundle is ready
        /// </summary>
        /// <param name="logUploadedNotification">bundle data</param>
        /// <param name="hashedLicenseKey">hashed LicenseKey</param>
        // ReSharper disable once UnusedMember.Global
        void NotifyBundle(LogUploadedNotification logUploadedNotification, string hashedLicenseKey);
    }
}
