namespace Client.Domain.Enums
{
    public enum SourceSnapshotError
    {
        /// <summary>
        /// An unset error.
        /// </summary>
        None = 0,

        /// <summary>
        /// If the Max capture of a video or reource fails
        /// because the URL of the video or reource cannot be resolved,
        /// we return a "MaxCapture" error.
        /// </summary>
        VisionMaxCapture = 1,

        /// <summary>
        /// If the Max capture of a video or reource fails
        /// because no signal is present, we return a "NoSignal",
        /// which should be handled gracefully (e.g. show screensaver)
        /// </summary>
        VisionNoSignal = 2,

        /// <summary>
        /// If a source throws an exception we don't catch we return a generic reason
        /// </summary>
        UnknownError = 3,

        /// <summary>
        /// The source gave no captured images.
        /// </summary>
        NoCapturedImages = 4
    }
}
