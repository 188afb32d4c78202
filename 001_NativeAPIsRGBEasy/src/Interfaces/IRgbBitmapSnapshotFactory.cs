/*
 * Contract for producing a System.Drawing Bitmap snapshot from a given capture input.
 */
using System.Drawing;

namespace NativeAPIs.RGBEasy.Interfaces
{
    internal interface IRgbBitmapSnapshotFactory
    {
        Bitmap CreateBitmapSnapshot(IRgbInput input);
    }
}
