/*
 * Names log collection stages, from start through upload to end, plus failure and four kinds of
 * user abort.
 */
namespace CallHomeServerAPI
{
    public enum LogCollectionPhase
    {
        CollectionStarted,
        UploadStarted,
        UploadDone,
        CollectionEnded,
        LogCollectionFailed,
        CollectionAbortedByUser,
        DownloadAbortedByUser,
        UploadAbortedByUser,
        ProcessAbortedByUser

    }
}
