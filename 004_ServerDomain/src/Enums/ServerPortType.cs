namespace Server.Domain.Enums
{
    public enum ServerPortType
    {
        /// <summary>
        /// Port used by managed SQX and NativeAPIs.Shared for setting up network for communication.
        /// </summary>
        Wall = 0,

        /// <summary>
        /// Port used by WallMan for discovery and registration for using the WallMan API.
        /// </summary>
        CLI = 1,

        /// <summary>
        /// Port used for having a timing reference to syncronise all walls on the network.
        /// </summary>
        Quant = 2
    }
}
