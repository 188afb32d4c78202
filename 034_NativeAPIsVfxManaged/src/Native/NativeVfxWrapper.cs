using System;
using System.Runtime.InteropServices;
using NativeAPIs.VfxManaged.Borders.Enums;
using NativeAPIs.VfxManaged.Common;
using NativeAPIs.VfxManaged.Common.Enums;
using NativeAPIs.VfxManaged.Common.Structs;
using NativeAPIs.VfxManaged.Osd.Enums;
using NativeAPIs.VfxManaged.Osd.Structs;
using Shared.Native.Structs;

namespace NativeAPIs.VfxManaged.Native
{
    internal static class NativeVfxWrapper
    {
        private const string DllLocation = "vfx.dll";

        [DllImport(DllLocation, CharSet = CharSet.Unicode)]
        internal static extern VfxErrorCode VfxCreateContext(IntPtr windowHandle, VfxContextType contextType, out IntPtr contextHandle);

        [DllImport(DllLocation, CharSet = CharSet.Unicode)]
        internal static extern VfxErrorCode VfxDestroyContext(IntPtr contextHandle);

        [DllImport(DllLocation, CharSet = CharSet.Unicode)]
        internal static extern VfxErrorCode VfxCreateTextFormat(IntPtr contextHandle, ref VfxFontDesc fontDesc, VfxTextOverflow textOverflow, bool enableUnderline, out IntPtr textFormatHandle);

        [DllImport(DllLocation, CharSet = CharSet.Unicode)]
        internal static extern VfxErrorCode VfxCreateText(IntPtr contextHandle, IntPtr textFormatHandle, IntPtr colourMapHandle, IntPtr backgroundColourMapHandle, string text, out IntPtr textHandle);

        [DllImport(DllLocation, CharSet = CharSet.Unicode)]
        internal static extern VfxErrorCode VfxCreateColourMap(IntPtr contextHandle, ref VfxColourMap colourMap, out IntPtr colourMapHandle);

        [DllImport(DllLocation, CharSet = CharSet.Unicode)]
        internal static extern VfxErrorCode VfxCreateArea(IntPtr contextHandle, VfxAlignment alignment, ref RECT area, ref RECT margin, ref VfxSize size, out IntPtr areaHandle);

        [DllImport(DllLocation, CharSet = CharSet.Unicode)]
        internal static extern VfxErrorCode VfxAssignAreaContent(IntPtr areaHandle, VfxAlignment alignment, IntPtr textHandle);

        [DllImport(DllLocation, CharSet = CharSet.Unicode)]
        internal static extern VfxErrorCode VfxCommitAreas(IntPtr contextHandle);

        [DllImport(DllLocation, CharSet = CharSet.Unicode)]
        internal static extern VfxErrorCode VfxDestroyArea(IntPtr areaHandle);

        [DllImport(DllLocation, CharSet = CharSet.Unicode)]
        internal static extern VfxErrorCode VfxDestroyText(IntPtr textHandle);

        [DllImport(DllLocation, CharSet = CharSet.Unicode)]
        internal static extern VfxErrorCode VfxDestroyTextFormat(IntPtr textFormatHandle);

        [DllImport(DllLocation, CharSet = CharSet.Unicode)]
        internal static extern VfxErrorCode VfxDestroyColourMap(IntPtr colourMapHandle);

        [DllImport(DllLocation, CharSet = CharSet.Unicode)]
        internal static extern VfxErrorCode VfxCreateWindowBorder(IntPtr contextHandle, ref RECT borderSize, ref RECT margin, ref VfxSize referenceSize);

        [DllImport(DllLocation, CharSet = CharSet.Unicode)]
        internal static extern VfxErrorCode VfxSetWindowBorderColours(IntPtr contextHandle, VfxManagedColour onColour, VfxManagedColour offColour);

        [DllImport(DllLocation, CharSet = CharSet.Unicode)]
        internal static extern VfxErrorCode VfxSetWindowStaticBorderColours(IntPtr contextHandle, VfxManagedColour onColour);

        [DllImport(DllLocation, CharSet = CharSet.Unicode)]
        internal static extern VfxErrorCode VfxBlinkBorder(IntPtr contextHandle, int onTime, VfxEasing onToOffEasingMode, int onToOffTransitionTime,
            int offTime, VfxEasing offToOnEasingMode, int offToOnTransitionTime);

        [DllImport(DllLocation, CharSet = CharSet.Unicode)]
        internal static extern VfxErrorCode VfxCommitBorder(IntPtr contextHandle);

        [DllImport(DllLocation, CharSet = CharSet.Unicode)]
        internal static extern VfxErrorCode VfxDestroyBorder(IntPtr contextHandle);

        [DllImport(DllLocation, CharSet = CharSet.Unicode)]
        internal static extern VfxErrorCode VfxSyncBorders(int syncPeriod);
    }
}
