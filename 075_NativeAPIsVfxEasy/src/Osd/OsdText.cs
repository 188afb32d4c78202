/*
 * Draws a string on a window as native on-screen text. AttachToWindow reads the window rectangle
 * and creates a context and two colour maps. It then builds a text format, a text object and a
 * layout area, assigns the text to the area and commits. UpdateText and Update rebuild the text,
 * and Update also rebuilds the area. Dispose tears everything down. The same lock guards every
 * step, and a VfxComponentException from the backend disposes all handles before it is rethrown.
 * While Text is empty nothing is created beyond the context and colour maps.
 */
using System;
using System.Drawing;
using NativeAPIs.Shared.Vfx.Interfaces;
using NativeAPIs.VfxEasy.Common;
using NativeAPIs.VfxEasy.Common.Exceptions;
using NativeAPIs.VfxEasy.Osd.Exceptions;
using NativeAPIs.VfxManaged.Common;
using NativeAPIs.VfxManaged.Common.SafeHandles;
using NativeAPIs.VfxManaged.Osd;
using NativeAPIs.VfxManaged.Osd.Enums;
using NativeAPIs.VfxManaged.Osd.SafeHandles;
using NativeAPIs.VfxManaged.Osd.Structs;
using Shared.Native;
using Shared.Native.Structs;
using Core.Utility;
using NativeAPIs.VfxManaged.Common.Enums;
using NativeAPIs.VfxManaged.Common.Structs;

namespace NativeAPIs.VfxEasy.Osd
{
	public class OsdText : OsdBase, IOsdText
    {
	    #region Private Members

        private IntPtr windowHandle;
        /// <summary>
        /// Window rectangle, refreshed from the window before each attach and update. It is only
        /// used when a new area is created.
        /// </summary>
        private RECT area;
        /// <summary>
        /// The context the colour maps, text format, text and area belong to. Null or invalid means
        /// not initialised.
        /// </summary>
        private VfxSafeContextHandle contextHandle;
        /// <summary>
        /// Created once per attach from TextColour and BackgroundColour. Later changes to those
        /// properties take effect only after AttachToWindow runs again.
        /// </summary>
        private OsdSafeColourMapHandle textColourMapHandle;
        private OsdSafeColourMapHandle backgroundColourMapHandle;
	    /// <summary>
	    /// These three are rebuilt by UpdateText and Update. When released they are left non-null
	    /// but invalid, so every check tests IsInvalid as well as null.
	    /// </summary>
	    private OsdSafeTextFormatHandle textFormatHandle;
	    private OsdSafeTextHandle textHandle;
	    private OsdSafeAreaHandle areaHandle;
        private readonly object synchronisationObject = new object();

	    #endregion

        #region Public Members

	    /// <summary>
	    /// Empty by default, and no text or area is created while it stays empty.
	    /// </summary>
	    public string Text { get; set; } = string.Empty;
        public IOsdFont Font { get; set; } = new OsdFont();

	    public VfxColour TextColour { get; set; } = new VfxColour();

	    public VfxColour BackgroundColour { get; set; } = new VfxColour();
	    public Rectangle Margin { get; set; } = new Rectangle(0, 0, 0, 0);
	    #endregion

		public OsdText(IVfxManagedOsd vfxOsd)
            :base(vfxOsd)
		{
		    area = new RECT();
		}

		#region Public Properties

		public VfxAlignment Alignment { get; set; }

        public Size ScalingReferenceSize { get; set; }
	    
        public bool WordWrapEnabled { get; set; }

	    public bool UnderlineEnabled { get; set; }

        public IntPtr WindowHandle => windowHandle;

	    #endregion

        /// <summary>
        /// Always disposes first, so calling it again re-creates everything for the new handle from
        /// the current properties.
        /// </summary>
        public void AttachToWindow(IntPtr handleToWindow)
        {
            lock (synchronisationObject)
            {
                Dispose();

                if (handleToWindow == IntPtr.Zero)
                {
                    throw new VfxInvalidWindowHandleException();
                }

                // Stored before the rectangle check, so a window whose rectangle cannot be read
                // still leaves this handle set.
                windowHandle = handleToWindow;

                if (!User32.GetWindowRect(WindowHandle, ref area))
                {
                    throw new VfxInvalidWindowHandleException();
                }

                try
                {
                    contextHandle = VfxManagedOsd.CreateContext(windowHandle, VfxContextType.Osd);
                    textColourMapHandle = VfxManagedOsd.CreateColourMap(contextHandle, TextColour.ColourMap);
                    backgroundColourMapHandle = VfxManagedOsd.CreateColourMap(contextHandle, BackgroundColour.ColourMap);

                    // With an empty Text this returns at once, leaving only the context and the
                    // colour maps.
                    CreateTextAndInitialiseAreas();
                }
                catch(VfxComponentException)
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

        /// <summary>
        /// Flow: unchanged text returns early. Otherwise the method requires a context and a
        /// readable window rectangle. It then rebuilds from scratch if any of text, format or area
        /// is missing, or else replaces just the text and format.
        /// </summary>
        public void UpdateText(string newText)
        {
            newText.ThrowIfNull(nameof(newText));

            lock (synchronisationObject)
            {
                // The early return comes before the initialisation check, so passing the current
                // text never throws, even when not attached.
                if (Text.Equals(newText)) return;
                if (contextHandle?.IsInvalid ?? true)
                {
                    throw new OsdNotInitialisedException();
                }
                if (!User32.GetWindowRect(WindowHandle, ref area))
                {
                    throw new VfxInvalidWindowHandleException();
                }

                Text = newText;
                // Covers attaching with empty Text. For example, attach with "" and nothing is
                // created, then UpdateText("Hi") finds all three handles missing and builds text,
                // format and area.
                if ((textHandle?.IsInvalid ?? true) ||
                   (textFormatHandle?.IsInvalid ?? true) ||
                   (areaHandle?.IsInvalid ?? true))
                {
                    try
                    {
                        // The area is only re-created when it is itself missing. An existing area
                        // is reused with the new text.
                        CreateTextAndInitialiseAreas(areaHandle?.IsInvalid ?? true);
                    }
                    catch (VfxComponentException)
                    {
                        Dispose();
                        throw;
                    }
                    return;
                }
                // All handles exist, so only the text and format are replaced and the area keeps
                // its position.
                Update(updateArea: false);
            }
        }

        /// <summary>
        /// Also rebuilds the area from the current window rectangle, alignment, margin and scaling
        /// size.
        /// </summary>
        public void Update()
        {
            Update(updateArea: true);
        }

        /// <summary>
        /// All four handles must exist. Update therefore throws OsdNotInitialisedException when
        /// nothing was built, for example while Text is empty.
        /// </summary>
        private void Update(bool updateArea)
        {
            lock (synchronisationObject)
            {
                if ((contextHandle?.IsInvalid ?? true) ||
                    (textHandle?.IsInvalid ?? true) ||
                    (textFormatHandle?.IsInvalid ?? true) ||
                    (areaHandle?.IsInvalid ?? true))
                {
                    throw new OsdNotInitialisedException();
                }
                if (!User32.GetWindowRect(WindowHandle, ref area))
                {
                    throw new VfxInvalidWindowHandleException();
                }

                try
                {
                    if (updateArea)
                    {
                        if (areaHandle?.IsInvalid == false)
                        {
                            VfxManagedOsd.DestroyArea(areaHandle);
                            areaHandle.Dispose();
                            areaHandle.SetHandleAsInvalid();
                        }
                    }
                    // Old text and format are destroyed before new ones are created. If Text is
                    // now empty, none are created and the handles stay invalid until a later
                    // UpdateText rebuilds them.
                    if (textHandle?.IsInvalid == false)
                    {
                        VfxManagedOsd.DestroyText(textHandle);
                        textHandle.Dispose();
                        textHandle.SetHandleAsInvalid();
                    }
                    if (textFormatHandle?.IsInvalid == false)
                    {
                        VfxManagedOsd.DestroyTextFormat(textFormatHandle);
                        textFormatHandle.Dispose();
                        textFormatHandle.SetHandleAsInvalid();
                    }

                    CreateTextAndInitialiseAreas(updateArea);
                }
                catch (VfxComponentException)
                {
                    Dispose();
                    throw;
                }
            }
        }

        /// <summary>
        /// Only the area, and at the end the context, are destroyed through backend calls. The
        /// text, format and colour map handles are just released and marked invalid. Fields stay
        /// non-null, so repeat calls do nothing. The window handle is kept.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            lock (synchronisationObject)
            {
                if (areaHandle?.IsInvalid == false)
                {
                    VfxManagedOsd.DestroyArea(areaHandle);
                    areaHandle.Dispose();
                    areaHandle.SetHandleAsInvalid();
                }
                if (textHandle?.IsInvalid == false)
                {
                    textHandle.Dispose();
                    textHandle.SetHandleAsInvalid();
                }
                if (textFormatHandle?.IsInvalid == false)
                {
                    textFormatHandle.Dispose();
                    textFormatHandle.SetHandleAsInvalid();
                }
                if (textColourMapHandle?.IsInvalid == false)
                {
                    textColourMapHandle.Dispose();
                    textColourMapHandle.SetHandleAsInvalid();
                }
                if (backgroundColourMapHandle?.IsInvalid == false)
                {
                    backgroundColourMapHandle.Dispose();
                    backgroundColourMapHandle.SetHandleAsInvalid();
                }
                if (contextHandle?.IsInvalid == false)
                {
                    // Commits the context's areas after the area was destroyed, then destroys the
                    // context.
                    VfxManagedOsd.CommitAreas(contextHandle);
                    VfxManagedOsd.DestroyContext(contextHandle);
                    contextHandle.Dispose();
                    contextHandle.SetHandleAsInvalid();
                }
            }
        }

	    /// <summary>
	    /// Needs a valid context and colour maps. When updateArea is false the existing areaHandle
	    /// is reused, so it must already be valid.
	    /// </summary>
	    private void CreateTextAndInitialiseAreas(bool updateArea = true)
	    {
            if(Text.IsNullOrEmpty()) return;
	        // The word-wrap flag picks wrapping or clipping for text wider than the area.
	        textFormatHandle = VfxManagedOsd.CreateTextFormat(contextHandle, Font.Description, WordWrapEnabled ? VfxTextOverflow.Wrap : VfxTextOverflow.Clip, UnderlineEnabled);
	        textHandle = VfxManagedOsd.CreateText(contextHandle, textFormatHandle, textColourMapHandle, backgroundColourMapHandle, Text);

	        if (updateArea)
	        {
                // Margin fields go in as left, top, width, height, in that order.
                var marginArea = new RECT(Margin.Left, Margin.Top, Margin.Width, Margin.Height);

                var sizeArea = new VfxSize
                {
                    Width = ScalingReferenceSize.Width,
                    Height = ScalingReferenceSize.Height,
                };
                
	            // Unlike the border, the scaling size is passed even when it is empty.
	            areaHandle = VfxManagedOsd.CreateArea(contextHandle, Alignment, area, marginArea, sizeArea);
	        }

	        // Assigning and committing on every build is what makes the new text appear.
	        VfxManagedOsd.AssignAreaContent(areaHandle, Alignment, textHandle);
	        VfxManagedOsd.CommitAreas(contextHandle);
	    }
	}
}
