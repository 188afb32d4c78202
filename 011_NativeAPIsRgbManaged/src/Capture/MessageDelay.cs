namespace NativeAPIs.RgbManaged.Capture
{
    /// <summary>
    /// A class containing properties indicating whether the no-signal or invalid-signal messages
    /// are shown, and if they are then how many consecutive frames are captured before the message
    /// is shown.
    /// </summary>
    public class MessageDelay
    {
        /// <summary>
        /// Indicates whether the no-signal or invalid-signal messages are shown.
        /// </summary>
        public bool ShowMessages { get; set; }

        /// <summary>
        /// The amount of consecutive frames that are captured before the no-signal or invalid-signal
        /// message is shown. 
        /// </summary>
        public int Delay { get; set; }
    }
}
