namespace NativeAPIs.SQXEasy
{
    internal static class SocketConstants
    {
        /// <summary>
        /// The IPv4 loopback address (127.0.0.1) as it stands in an in_addr, in network byte order.
        /// </summary>
        public const int LocalHostIdentifier = 0x0100007F;
    }
}
