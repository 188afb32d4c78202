namespace Client.Domain.Enums
{
    /// <summary>
    /// Enum of maximise options. 
    /// </summary>
    public enum MaximizeDirection
    {
        Maximize,
        Restore
    }
}
