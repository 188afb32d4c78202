namespace DesktopServer.SQXStreamServer.Models
{
    /// <summary>
    /// Port used for streaming from the SQX
    /// </summary>
    public static class VisionStreamingDefaults
    {
        public static ulong DefaultPort => 8584;
        public static ulong MinimumPort => 8554;

        public static ulong MaximumPort => 9455;
    }
}
