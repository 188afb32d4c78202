namespace DisplayInfo {
    /// <summary>
    /// An <see cref="IDisplay"/> that exposes it's serial number as a read-only property.
    /// </summary>
    public interface IDisplayHasSerialNumber : IDisplay
    {
        /// <summary>
        /// The display's serial number.
        /// </summary>
        [DisplayProperty]
        string SerialNumber { get; }
    }
}
