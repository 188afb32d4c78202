/*
 * Reports the current aspect ratio, and its ValueSource names DefinedAspectRatios as the list of
 * ratios it can take.
 */
using System.Collections.Generic;

namespace DisplayInfo {
    public interface IDisplayHasReadOnlyAspectRatio : IDisplay
    {
        [DisplayProperty(ValueSource = nameof(DefinedAspectRatios))]
        AspectRatio AspectRatio { get; }
        IReadOnlyList<AspectRatio> DefinedAspectRatios { get; }
    }
}
