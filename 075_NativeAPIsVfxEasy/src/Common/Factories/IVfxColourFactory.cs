/*
 * Contract for turning a System.Drawing colour into a VfxColour.
 */
using System.Drawing;

namespace NativeAPIs.VfxEasy.Common.Factories
{
    public interface IVfxColourFactory
    {
        VfxColour CreateColour(Color colour);
    }


}
