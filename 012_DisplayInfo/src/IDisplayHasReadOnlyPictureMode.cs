/*
 * Reports the current picture mode, and its ValueSource names DefinedPictureModes as the list of
 * modes it can take.
 */
using System.Collections.Generic;

namespace DisplayInfo {
    public interface IDisplayHasReadOnlyPictureMode : IDisplay
    {
        [DisplayProperty(ValueSource=nameof(DefinedPictureModes))]
        PictureMode PictureMode { get; }
        IReadOnlyList<PictureMode> DefinedPictureModes { get; }
    }
}
