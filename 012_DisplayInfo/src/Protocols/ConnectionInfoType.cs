namespace DisplayInfo.Protocols
{
    /// <summary>
    /// The kinds of connection a display protocol can use.
    /// </summary>
    public enum ConnectionInfoType
    {
        SerialPort,
        Tcp,
    }
}
