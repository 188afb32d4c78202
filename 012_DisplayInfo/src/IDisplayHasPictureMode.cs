/*
 * Makes PictureMode settable by hiding the read-only getter; choices come from
 * DefinedPictureModes.
 */
namespace DisplayInfo {
    public interface IDisplayHasPictureMode : IDisplayHasReadOnlyPictureMode, IDisplay
    {
        [DisplayProperty(ValueSource = nameof(IDisplayHasReadOnlyPictureMode.DefinedPictureModes))]
        new PictureMode PictureMode { get; set; }
    }
}
