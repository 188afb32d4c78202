namespace DisplayInfo
{
    /// <summary>
    /// The alarm state of an <see cref="ISensor"/>.
    /// </summary>
    public enum AlarmState
    {
        Normal = 0,
        Alarm = 1,
    }
}
