/*
 * Creates text on-screen displays for display regions and attaches them to the native window of
 * each region's current source. It also refreshes the OSDs of child regions. Creation reads font,
 * colour, background and margin settings from the region's OSD model. The text, with variables
 * resolved, comes from the variable update service. A native text object is built through the OSD
 * factory and attached through the region's display window. A null result means no OSD is shown
 * for now, either because a carousel is waiting for a source that supports one or because the
 * resolved text is empty.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Language.Interface.Language;
using Core.Utility;
using Core.Utility.Exceptions;
using NLog;
using NativeAPIs.Shared.Vfx.Interfaces;
using Server.Domain.Models.Osd;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.DisplayWindow;

namespace Server.Service.WallController.Operations.OSD
{
    public class OsdService : IOsdService
    {
		private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
		private readonly IDisplayWindowRepository displayWindowRepository;
		private readonly IOsdFactory osdFactory;
		private readonly IOsdVariableUpdateService osdVariableUpdateService;
		private readonly ISelectedCultureService selectedCultureService;
		/// <summary>
		/// Serialises child OSD refreshes across concurrent callers of UpdateChildRegionOsd.
		/// </summary>
		private readonly object synchronisationObject = new object();
		/// <summary>
		/// Filled on first use by GetServerLocale and never refreshed afterwards.
		/// </summary>
		private string cultureInfoName;

	    public OsdService(IDisplayWindowRepository displayWindowRepository, IOsdFactory osdFactory, IOsdVariableUpdateService osdVariableUpdateService, ISelectedCultureService selectedCultureService)
	    {
		    this.displayWindowRepository = displayWindowRepository;
			this.osdFactory = osdFactory;
		    this.osdVariableUpdateService = osdVariableUpdateService;
		    this.selectedCultureService = selectedCultureService;
	    }

	    public async Task<IOsd> CreateOsdAsync(IDisplayRegion displayRegion)
	    {
		    ValueGuard.ThrowIfNull(displayRegion, nameof(displayRegion));
		    // The region and its OSD model are both required before any OSD type is checked.
		    ValueGuard.ThrowIfNull(displayRegion.Osd, nameof(displayRegion.Osd));

		    if (displayRegion.Osd.IsTextBasedOsd)
		    {
			    Logger.Info($"Creating a text based OSD for displayRegion '{displayRegion.DisplayRegionId}'");
				return await CreateTextBasedOsdAsync(displayRegion);
		    }

		    Logger.Error("Failed to create an unsupported non-text based OSD");
		    // Non-text OSDs always end here with the same error code used when attaching fails.
		    throw new OnScreenDisplayException("100040");
	    }

	    public void UpdateChildRegionOsd(IDisplayRegion displayRegion)
	    {
		    ValueGuard.ThrowIfNull(displayRegion, nameof(displayRegion));

            // The outer lock covers the whole child pass. The inner per-model lock is the same one
            // the variable update service holds around UpdateText, so a refresh and a text change
            // never overlap on one OSD.
            lock (synchronisationObject)
		    {
			    foreach (var child in displayRegion.Regions)
			    {
				    if (child.Osd == null)
				    {
					    continue;
				    }

					lock (child.Osd.SynchronisationObject)
					{
						child.Osd?.OsdInstance?.Update();
					}
			    }
		    }
	    }

	    /// <summary>
	    /// Returns null instead of creating an OSD in two cases: a carousel is still waiting for a
	    /// source that supports an OSD, or the resolved text is empty.
	    /// </summary>
	    private async Task<IOsd> CreateTextBasedOsdAsync(IDisplayRegion displayRegion)
	    {
		    // Allow carousels to render up until the point there is a source that supports an OSD
		    if (displayRegion.IsCarousel && !displayRegion.CurrentSource.Definition.SupportsOsd)
		    {
			    // When no source anywhere in the carousel supports an OSD, this test fails and
			    // creation goes ahead with the current source.
			    if (displayRegion.AllSourceDefinitionsIncludingNested.Any(s => s.SupportsOsd))
			    {
				    return null;
				}
		    }

			IOsdModel osdModel = displayRegion.Osd;

			// Checked before any font or colour objects are created.
			ValueGuard.ThrowIfNull(osdModel.TextSettings.Text, nameof(osdModel.TextSettings.Text));

		    // Only italic is mapped to a style here; bold is passed to CreateFont separately and
		    // underline to CreateOsdText.
		    var fontStyle = GetFontStyle(osdModel.FontSettings);

		    var font = osdFactory.OsdFontFactory.CreateFont(osdModel.FontSettings.FontName
			    , osdModel.FontSettings.FontSize
			    , fontStyle
			    , osdModel.FontSettings.IsBold
			    , GetServerLocale());

		    var textColour = osdFactory.VfxColourFactory.CreateColour(osdModel.FontSettings.FontColour);

		    // A transparent background overrides whatever colour is stored.
		    var bgColour = osdModel.BackgroundPositionSettings.IsBackgroundTransparent ? System.Drawing.Color.Transparent : osdModel.BackgroundPositionSettings.BackgroundColour;
		    var backgroundColour = osdFactory.VfxColourFactory.CreateColour(bgColour);

		    // The Rectangle only carries the four margins as left, top, right and bottom in its X,
		    // Y, Width and Height slots; it is not a screen area.
		    var margin = new System.Drawing.Rectangle(osdModel.BackgroundPositionSettings.LeftMargin, osdModel.BackgroundPositionSettings.TopMargin,
			    osdModel.BackgroundPositionSettings.RightMargin, osdModel.BackgroundPositionSettings.BottomMargin);

		    // Throws NotInitialisedException if the variable update service has not been
		    // initialised.
		    var variableString = await osdVariableUpdateService.GetUpdatedVariableStringAsync(osdModel, displayRegion);

			if (variableString.IsNullOrEmpty())
			{
				return null;
			}

		    var osd = osdFactory.OsdTextFactory.CreateOsdText(variableString, font, textColour, backgroundColour, osdModel.BackgroundPositionSettings.Alignment,
			    osdModel.BackgroundPositionSettings.ScalingReferenceSize, osdModel.TextSettings.IsTextWrappingEnabled, osdModel.FontSettings.IsUnderlined, margin);

			// Any failure while attaching disposes the native OSD and surfaces as
			// OnScreenDisplayException, including the invalid window handle thrown when the region
			// has no source instance.
			try
			{
				await AttachOsdToWindow(osd, displayRegion);
				return osd;
			}
			catch (Exception ex)
			{
				Logger.Error(ex);

				osd?.Dispose();
				throw new OnScreenDisplayException("100040");
			}
		}

        private string GetServerLocale()
        {
	        // Later changes to the selected culture are not seen once a value has been cached.
	        return cultureInfoName ?? (cultureInfoName = selectedCultureService.GetCultureInfoName());
        }

	    private async Task AttachOsdToWindow(IOsd osd, IDisplayRegion displayRegion)
	    {
		    var sourceInstance = displayRegion.CurrentSource?.Instance;

		    if (sourceInstance == null)
		    {
			    throw new NativeAPIs.VfxEasy.Common.Exceptions.VfxInvalidWindowHandleException();
		    }

		    // The handle is only available inside this callback, so attaching happens there; the
		    // value the callback returns is discarded.
		    await displayWindowRepository.GetWindowByRegion(displayRegion).ApplyWindowHandleOperationAsync(displayRegion, sourceInstance, windowHandle =>
		    {
			    osd.AttachToWindow(windowHandle);
				return 0;
		    });
	    }

	    private static NativeAPIs.VfxEasy.Osd.Enums.OsdFontStyle GetFontStyle(OsdFont osdFont)
	    {
			if (osdFont.IsItalic)
		    {
				return NativeAPIs.VfxEasy.Osd.Enums.OsdFontStyle.Italic;
			}

			return NativeAPIs.VfxEasy.Osd.Enums.OsdFontStyle.Normal;
		}
    }
}
