namespace Client.Cropping.Interface.Enums
{
    /// <summary>
    /// The operation that the cropping UI is opened for on a source.
    /// </summary>
    public enum SourceEditingOperationType
    {
        /// <summary>
        /// Crops a new region out of the source.
        /// </summary>
        Crop,

        /// <summary>
        /// Edits the crop of an existing cropped source.
        /// </summary>
        Edit,

        /// <summary>
        /// Splits the source into regions.
        /// </summary>
        Split,

        /// <summary>
        /// Adds a region to the source.
        /// </summary>
        AddRegion,

        /// <summary>
        /// Edits a region of the source.
        /// </summary>
        EditRegion
    }
}
