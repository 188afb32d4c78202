/*
 * Declares border operations on a context handle obtained from the inherited CreateContext. A
 * border is created from a border size and margin, with an overload that also takes a reference
 * size. Its colours are set either as an on/off pair or as one static colour. It can blink, and is
 * then committed or destroyed. SyncBorders takes only a period and no context.
 */
using NativeAPIs.VfxManaged.Borders.Enums;
using NativeAPIs.VfxManaged.Common.SafeHandles;
using NativeAPIs.VfxManaged.Common.Structs;
using NativeAPIs.VfxManaged.Osd.Structs;
using Shared.Native.Structs;

namespace NativeAPIs.VfxManaged.Borders
{
    public interface IVfxManagedBorders : IVfxManagedCommon
    {
        void CreateWindowBorder(VfxSafeContextHandle contextHandle, RECT borderSize,
            RECT margin, VfxSize referenceSize);

        void CreateWindowBorder(VfxSafeContextHandle contextHandle, RECT borderSize,
            RECT margin);

        void SetWindowBorderColours(VfxSafeContextHandle contextHandle,
            VfxManagedColour onColour, VfxManagedColour offColour);

        void SetWindowStaticBorderColours(VfxSafeContextHandle contextHandle,
            VfxManagedColour onColour);

        /// <summary>
        /// One blink cycle has an on duration and an off duration, and each is followed by a
        /// transition with its own easing mode and duration.
        /// </summary>
        void BlinkBorder(VfxSafeContextHandle contextHandle, int onTime,
            VfxEasing onToOffEasingMode, int onToOffTransitionTime,
            int offTime, VfxEasing offToOnEasingMode, int offToOnTransitionTime);

        void CommitBorder(VfxSafeContextHandle contextHandle);

        void DestroyBorder(VfxSafeContextHandle contextHandle);

        void SyncBorders(int syncPeriod);
    }
}
