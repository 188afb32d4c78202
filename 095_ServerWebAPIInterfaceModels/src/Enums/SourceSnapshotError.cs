/*
 * Snapshot outcomes with explicit values. None is 0 and therefore the default.
 */
namespace Server.WebAPI.Interface.Models.Enums
{
    public enum SourceSnapshotError
    {
        None = 0,
        VisionMaxCapture = 1,
        VisionNoSignal = 2,
        UnknownError = 3,
        SourceNotAvailable = 4
    }
}
