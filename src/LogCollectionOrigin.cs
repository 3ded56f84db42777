/*
 * Names the two tools a log collection can be started from.
 */
namespace CallHomeServerAPI
{
    public enum LogCollectionOrigin
    {
        DiagnosticTool,
        RemoteLogCollectionTool
    }
}
