namespace Client.Domain.Enums
{
    /// <summary>
    /// Enum of window frame colour composition options. 
    /// </summary>
    public enum ColourFrameStyle
    {
        Wall = 0,
        Source = 1,
        UserDefined = 2,
        None = 3
    }
}
