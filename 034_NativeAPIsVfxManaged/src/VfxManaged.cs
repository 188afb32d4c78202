using System;
using NativeAPIs.VfxManaged.Borders;
using NativeAPIs.VfxManaged.Borders.Enums;
using NativeAPIs.VfxManaged.Common;
using NativeAPIs.VfxManaged.Common.Enums;
using NativeAPIs.VfxManaged.Common.SafeHandles;
using NativeAPIs.VfxManaged.Common.Structs;
using NativeAPIs.VfxManaged.Native;
using NativeAPIs.VfxManaged.Osd;
using NativeAPIs.VfxManaged.Osd.Enums;
using NativeAPIs.VfxManaged.Osd.SafeHandles;
using NativeAPIs.VfxManaged.Osd.Structs;
using Shared.Native.Structs;

namespace NativeAPIs.VfxManaged
{
    /// <summary>
    /// Managed wrapper of the native vfx library that draws on-screen text and borders over windows.
    /// </summary>
    public class VfxManaged : IVfxManagedOsd, IVfxManagedBorders
    {
        public string ComponentName => this.GetType().FullName;

        public VfxSafeContextHandle CreateContext(IntPtr windowHandle, VfxContextType contextType)
        {
            NativeVfxWrapper.VfxCreateContext(windowHandle, contextType, out var contextHandle).ThrowIfError(ComponentName);

            var handle = new VfxSafeContextHandle();
            handle.SetSafeHandle(contextHandle);
            return handle;
        }

        public void DestroyContext(VfxSafeContextHandle contextHandle)
        {
            NativeVfxWrapper.VfxDestroyContext(contextHandle.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        public OsdSafeTextFormatHandle CreateTextFormat(VfxSafeContextHandle contextHandle, VfxFontDesc contextType, VfxTextOverflow textOverflow, bool enableUnderline)
        {
            NativeVfxWrapper.VfxCreateTextFormat(contextHandle.DangerousGetHandle(), ref contextType, textOverflow, enableUnderline, out var textFormatHandle).ThrowIfError(ComponentName);

            var handle = new OsdSafeTextFormatHandle();
            handle.SetSafeHandle(textFormatHandle);
            return handle;
        }

        public OsdSafeTextHandle CreateText(VfxSafeContextHandle contextHandle, OsdSafeTextFormatHandle textFormatHandle, OsdSafeColourMapHandle colourMapHandle, OsdSafeColourMapHandle backgroundColourMapHandle, string text)
        {
            NativeVfxWrapper.VfxCreateText(contextHandle.DangerousGetHandle(), textFormatHandle.DangerousGetHandle(), colourMapHandle.DangerousGetHandle(),
                backgroundColourMapHandle.DangerousGetHandle(), text, out var textHandle).ThrowIfError(ComponentName);

            var handle = new OsdSafeTextHandle();
            handle.SetSafeHandle(textHandle);
            return handle;
        }

        public OsdSafeColourMapHandle CreateColourMap(VfxSafeContextHandle contextHandle, VfxColourMap colourMap)
        {
            NativeVfxWrapper.VfxCreateColourMap(contextHandle.DangerousGetHandle(), ref colourMap, out var colourMapHandle).ThrowIfError(ComponentName);

            var handle = new OsdSafeColourMapHandle();
            handle.SetSafeHandle(colourMapHandle);
            return handle;
        }

        public OsdSafeAreaHandle CreateArea(VfxSafeContextHandle contextHandle, VfxAlignment alignment, RECT area, RECT margin, VfxSize size)
        {
            NativeVfxWrapper.VfxCreateArea(contextHandle.DangerousGetHandle(), alignment, ref area, ref margin, ref size, out var areaHandle).ThrowIfError(ComponentName);

            var handle = new OsdSafeAreaHandle();
            handle.SetSafeHandle(areaHandle);
            return handle;
        }

        public void AssignAreaContent(OsdSafeAreaHandle areaHandle, VfxAlignment alignment, OsdSafeTextHandle textHandle)
        {
            NativeVfxWrapper.VfxAssignAreaContent(areaHandle.DangerousGetHandle(), alignment, textHandle.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        public void CommitAreas(VfxSafeContextHandle contextHandle)
        {
            NativeVfxWrapper.VfxCommitAreas(contextHandle.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        public void DestroyArea(OsdSafeAreaHandle areaHandle)
        {
            NativeVfxWrapper.VfxDestroyArea(areaHandle.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        public void DestroyText(OsdSafeTextHandle contextHandle)
        {
            NativeVfxWrapper.VfxDestroyText(contextHandle.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        public void DestroyTextFormat(OsdSafeTextFormatHandle contextHandle)
        {
            NativeVfxWrapper.VfxDestroyTextFormat(contextHandle.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        public void DestroyColourMap(OsdSafeColourMapHandle contextHandle)
        {
            NativeVfxWrapper.VfxDestroyColourMap(contextHandle.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        public void CreateWindowBorder(VfxSafeContextHandle contextHandle, RECT borderSize, RECT margin, VfxSize referenceSize)
        {
            NativeVfxWrapper.VfxCreateWindowBorder(contextHandle.DangerousGetHandle(), ref borderSize, ref margin, ref referenceSize).ThrowIfError(ComponentName);
        }

        public void CreateWindowBorder(VfxSafeContextHandle contextHandle, RECT borderSize, RECT margin)
        {
            CreateWindowBorder(contextHandle, borderSize, margin, new VfxSize());
        }

        public void SetWindowBorderColours(VfxSafeContextHandle contextHandle, VfxManagedColour onColour, VfxManagedColour offColour)
        {
            NativeVfxWrapper.VfxSetWindowBorderColours(contextHandle.DangerousGetHandle(), onColour, offColour).ThrowIfError(ComponentName);
        }

        public void SetWindowStaticBorderColours(VfxSafeContextHandle contextHandle, VfxManagedColour onColour)
        {
            NativeVfxWrapper.VfxSetWindowStaticBorderColours(contextHandle.DangerousGetHandle(), onColour).ThrowIfError(ComponentName);
        }

        public void BlinkBorder(VfxSafeContextHandle contextHandle, int onTime, VfxEasing onToOffEasingMode, int onToOffTransitionTime,
            int offTime, VfxEasing offToOnEasingMode, int offToOnTransitionTime)
        {
            NativeVfxWrapper.VfxBlinkBorder(contextHandle.DangerousGetHandle(), onTime, onToOffEasingMode, onToOffTransitionTime,
                offTime, offToOnEasingMode, offToOnTransitionTime).ThrowIfError(ComponentName);
        }

        public void CommitBorder(VfxSafeContextHandle contextHandle)
        {
            NativeVfxWrapper.VfxCommitBorder(contextHandle.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        public void DestroyBorder(VfxSafeContextHandle contextHandle)
        {
            NativeVfxWrapper.VfxDestroyBorder(contextHandle.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        public void SyncBorders(int syncPeriod)
        {
            NativeVfxWrapper.VfxSyncBorders(syncPeriod).ThrowIfError(ComponentName);
        }
    }
}
