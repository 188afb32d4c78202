namespace DisplayInfo
{
    /// <summary>
    /// An <see cref="IDisplay"/> with an settings method that
    /// is required for  affixing safety critical settings.
    /// </summary>
    public interface IDisplayHasSafeDefaults : IDisplay
    {
        void SetDisplayDefaults();
    }
}
