/*
 * Declares the on-screen display API on top of the common context. From a context handle, callers
 * create text formats, colour maps, areas, and texts built from a format plus foreground and
 * background colour maps. A text is assigned to an area, and the areas are committed per context.
 * Each object kind has its own Destroy method that takes its typed handle.
 */
using NativeAPIs.VfxManaged.Common.Enums;
using NativeAPIs.VfxManaged.Common.SafeHandles;
using NativeAPIs.VfxManaged.Osd.Enums;
using NativeAPIs.VfxManaged.Osd.SafeHandles;
using NativeAPIs.VfxManaged.Osd.Structs;
using Shared.Native.Structs;
using System;

namespace NativeAPIs.VfxManaged.Osd
{
    public interface IVfxManagedOsd : IVfxManagedCommon
    {
        /// <summary>
        /// The new modifier hides the inherited CreateContext with the same signature, so calls
        /// made through an IVfxManagedCommon reference bind to the base declaration.
        /// </summary>
        new VfxSafeContextHandle CreateContext(IntPtr windowHandle, VfxContextType contextType);

        OsdSafeTextFormatHandle CreateTextFormat(VfxSafeContextHandle contextHandle, VfxFontDesc contextType, VfxTextOverflow textOverflow, bool enableUnderline);

        OsdSafeTextHandle CreateText(VfxSafeContextHandle contextHandle, OsdSafeTextFormatHandle textFormatHandle, OsdSafeColourMapHandle colourMapHandle, OsdSafeColourMapHandle backgroundColourMapHandle, string text);

        OsdSafeColourMapHandle CreateColourMap(VfxSafeContextHandle contextHandle, VfxColourMap colourMap);

        OsdSafeAreaHandle CreateArea(VfxSafeContextHandle contextHandle, VfxAlignment alignment, RECT area, RECT margin, VfxSize size);

        void AssignAreaContent(OsdSafeAreaHandle areaHandle, VfxAlignment alignment, OsdSafeTextHandle textHandle);

        void CommitAreas(VfxSafeContextHandle contextHandle);

        void DestroyContext(VfxSafeContextHandle contextHandle);

        void DestroyArea(OsdSafeAreaHandle areaHandle);

        void DestroyText(OsdSafeTextHandle contextHandle);

        void DestroyTextFormat(OsdSafeTextFormatHandle contextHandle);

        void DestroyColourMap(OsdSafeColourMapHandle contextHandle);
    }
}
