/*
 * Wraps a System.Drawing colour in a VfxColour with its colour map.
 */
using System.Drawing;

namespace NativeAPIs.VfxEasy.Common.Factories
{
    public class VfxColourFactory : IVfxColourFactory
    {
        public VfxColour CreateColour(Color colour)
        {
            return new VfxColour(colour);
        }
    }
}
