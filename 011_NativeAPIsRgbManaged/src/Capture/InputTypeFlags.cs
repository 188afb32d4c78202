using NativeAPIs.Shared.Rgb.Enums;

namespace NativeAPIs.RgbManaged.Capture
{
    /// <summary>
    /// The input flags of a signal, read as the kind of its signal type.
    /// </summary>
    public struct InputTypeFlags
    {
        public InputTypeFlags(VgaInputFlags vgaInputFlags) : this()
        {
            VgaInputFlags = vgaInputFlags;
        }

        public InputTypeFlags(SdiInputFlags sdiInputFlags) : this()
        {
            SdiInputFlags = sdiInputFlags;
        }

        public InputTypeFlags(DisplayPortInputFlags displayPortInputFlags) : this()
        {
            DisplayPortInputFlags = displayPortInputFlags;
        }

        public VgaInputFlags VgaInputFlags { get; }

        public SdiInputFlags SdiInputFlags { get; }

        public DisplayPortInputFlags DisplayPortInputFlags { get; }
    }
}
