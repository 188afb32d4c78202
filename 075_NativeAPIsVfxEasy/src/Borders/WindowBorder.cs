/*
 * Manages one native window border: it creates a drawing context on a window, defines the border
 * area, sets its colours and optional blinking, and commits. Callers set Border, OnColour,
 * optional OffColour, ScalingReferenceSize and BorderBlinkSettings, then call AttachToWindow
 * before either Reapply method. Otherwise those methods throw. Every method that touches the
 * context holds the same lock. Whenever a backend call throws VfxComponentException, the context
 * is destroyed and the exception rethrown, so the border must be attached again. A null OffColour
 * selects a single-colour border; a non-null one selects a two-colour border.
 */
using System;
using System.Drawing;
using NativeAPIs.Shared.Vfx.Interfaces;
using NativeAPIs.VfxEasy.Borders.Exceptions;
using NativeAPIs.VfxEasy.Borders.Structs;
using NativeAPIs.VfxEasy.Common;
using NativeAPIs.VfxEasy.Common.Exceptions;
using NativeAPIs.VfxManaged.Borders;
using NativeAPIs.VfxManaged.Borders.Enums;
using NativeAPIs.VfxManaged.Common;
using NativeAPIs.VfxManaged.Common.Enums;
using NativeAPIs.VfxManaged.Common.SafeHandles;
using NativeAPIs.VfxManaged.Common.Structs;
using NativeAPIs.VfxManaged.Osd.Structs;
using Shared.Native.Structs;
using Core.Utility;

namespace NativeAPIs.VfxEasy.Borders
{
    public class WindowBorder: IWindowBorder
    {
        #region Private Members

        private readonly IVfxManagedBorders vfxManagedBorders;

        /// <summary>
        /// Zero until AttachToWindow succeeds. The Reapply methods refuse to run while it is zero.
        /// Dispose does not reset it.
        /// </summary>
        private IntPtr windowHandle;
        /// <summary>
        /// Null or invalid means the border is not initialised. Dispose destroys the context and
        /// sets this back to null.
        /// </summary>
        private VfxSafeContextHandle contextHandle;

        /// <summary>
        /// Serialises the Reapply methods, the body of AttachToWindow and Dispose. Dispose takes
        /// the same lock again when called from inside them, which a Monitor lock allows.
        /// </summary>
        private readonly object synchronisationObject = new object();
        #endregion

        #region Ctors

        public WindowBorder(IVfxManagedBorders vfxManagedBorders)
        {
            this.vfxManagedBorders = vfxManagedBorders;
        }
        #endregion

        #region Public Properties

        public Rectangle Border { get; internal set; }
        public Size ScalingReferenceSize { get; internal set; }
        public VfxColour OnColour { get; internal set; }
        public VfxColour OffColour { get; internal set; }
        /// <summary>
        /// Recomputed from OffColour on every attach and recolour. True selects the single-colour
        /// backend call.
        /// </summary>
        public bool IsStaticBorder { get; internal set; }
        public BorderBlinkSettings BorderBlinkSettings { get; internal set; }

        
        #endregion

        #region Public Methods
        
        public void ReapplyBorderColours(VfxColour onColour, VfxColour offColour = null)
        {
            lock (synchronisationObject)
            {
                // Validation runs before any property changes, so a rejected call leaves the
                // stored colours untouched.
                onColour.ThrowIfNull(nameof(onColour));

                if (windowHandle == IntPtr.Zero)
                {
                    throw new VfxInvalidWindowHandleException();
                }

                if (contextHandle?.IsInvalid ?? true)
                {
                    throw new BorderNotInitialisedException();
                }

                OnColour = onColour;
                // A null offColour keeps the previous off colour. A border that already has one
                // therefore stays two-coloured after this call.
                if (offColour != null)
                {
                    OffColour = offColour;
                }

                IsStaticBorder = OffColour == null;

                try
                {
                    if (IsStaticBorder)
                    {
                        vfxManagedBorders.SetWindowStaticBorderColours(contextHandle, OnColour.Colour);
                    }
                    else
                    {
                        vfxManagedBorders.SetWindowBorderColours(contextHandle, OnColour.Colour, OffColour.Colour);
                    }

                    // Colour changes only reach the window once committed.
                    vfxManagedBorders.CommitBorder(contextHandle);
                }
                catch (VfxComponentException)
                {
                    // The properties have already been updated, but the context is gone. Later
                    // Reapply calls throw BorderNotInitialisedException until AttachToWindow runs
                    // again.
                    Dispose();
                    throw;
                }
            }
        }

        public void ReapplyBlinkSettings(BorderBlinkSettings borderBlinkSettings)
        {
            lock (synchronisationObject)
            {
                if (windowHandle == IntPtr.Zero)
                {
                    throw new VfxInvalidWindowHandleException();
                }

                if (contextHandle?.IsInvalid ?? true)
                {
                    throw new BorderNotInitialisedException();
                }

                // Stored before the backend call, so the property holds the new value even if the
                // call fails.
                BorderBlinkSettings = borderBlinkSettings;

                try
                {
                    if (borderBlinkSettings == null)
                    {
                        // Null settings send zero times with easing Off in both directions, which
                        // replaces any blinking set earlier.
                        vfxManagedBorders.BlinkBorder(contextHandle, 0, VfxEasing.Off, 0, 0, VfxEasing.Off, 0);
                    }
                    else
                    {
                        vfxManagedBorders.BlinkBorder(contextHandle, BorderBlinkSettings.OnTime, BorderBlinkSettings.OnToOffEasingMode, BorderBlinkSettings.OnToOffTransitionTime,
                                                      BorderBlinkSettings.OffTime, BorderBlinkSettings.OffToOnEasingMode, BorderBlinkSettings.OffToOnTransitionTime);
                    }
                    vfxManagedBorders.CommitBorder(contextHandle);
                }
                catch (VfxComponentException)
                {
                    Dispose();
                    throw;
                }
            }
        }

        /// <summary>
        /// Order matters: validate the settings, destroy any previous context, check the handle,
        /// create a context, define the border area, set colours, set blinking if any, then commit.
        /// Calling it again re-creates the border from the current properties.
        /// </summary>
        public void AttachToWindow(IntPtr handleToWindow)
        {
            windowHandle = handleToWindow;
            lock (synchronisationObject)
            {
                Border.ThrowIfNull(nameof(Border));
                ScalingReferenceSize.ThrowIfNull(nameof(ScalingReferenceSize));
                // Only the on colour is required. OffColour may be null, and that makes the border
                // single-coloured.
                OnColour.ThrowIfNull(nameof(OnColour));
                IsStaticBorder = OffColour == null;

                // Releasing the previous context first lets the border be moved to another window,
                // or re-applied, without leaking the old context.
                Dispose();

                if (handleToWindow == IntPtr.Zero)
                {
                    throw new VfxInvalidWindowHandleException();
                }

                windowHandle = handleToWindow;

                try
                {
                    contextHandle = vfxManagedBorders.CreateContext(windowHandle, VfxContextType.Osd);
                    var rect = new RECT(0, 0, 0, 0);
                    var enclosedArea = new RECT(Border.Left, Border.Top, Border.Width, Border.Height);
                    var sizeArea = new VfxSize
                    {
                        Width = ScalingReferenceSize.Width,
                        Height = ScalingReferenceSize.Height,
                    };

                    // An empty size, meaning width and height both 0, uses the overload that
                    // passes no scaling reference. Any other size is handed to the backend as the
                    // reference size.
                    if (ScalingReferenceSize.IsEmpty)
                    {
                        vfxManagedBorders.CreateWindowBorder(contextHandle, enclosedArea, rect);
                    }
                    else
                    {
                        vfxManagedBorders.CreateWindowBorder(contextHandle, enclosedArea, rect, sizeArea);
                    }

                    if (IsStaticBorder)
                    {
                        vfxManagedBorders.SetWindowStaticBorderColours(contextHandle, OnColour.Colour);
                    }
                    else
                    {
                        vfxManagedBorders.SetWindowBorderColours(contextHandle, OnColour.Colour, OffColour.Colour);
                    }

                    // Blinking is only configured when settings are present. A fresh context gets
                    // no blink call otherwise.
                    if (BorderBlinkSettings != null)
                    {
                        vfxManagedBorders.BlinkBorder(contextHandle, BorderBlinkSettings.OnTime, BorderBlinkSettings.OnToOffEasingMode, BorderBlinkSettings.OnToOffTransitionTime,
                                                      BorderBlinkSettings.OffTime, BorderBlinkSettings.OffToOnEasingMode, BorderBlinkSettings.OffToOnTransitionTime);
                    }

                    vfxManagedBorders.CommitBorder(contextHandle);
                }
                catch (VfxComponentException)
                {
                    Dispose();
                    throw;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        #region Protected

        /// <summary>
        /// Destroys the context in the backend, releases and invalidates the handle wrapper, then
        /// nulls the field. A second call finds no context and does nothing. The disposing flag
        /// does not change what happens.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            lock (synchronisationObject)
            {
                if (contextHandle?.IsInvalid == false)
                {
                    vfxManagedBorders.DestroyContext(contextHandle);
                    contextHandle.Dispose();
                    contextHandle.SetHandleAsInvalid();
                    contextHandle = null;
                }
            }
            
        }

        #endregion

    }
}
