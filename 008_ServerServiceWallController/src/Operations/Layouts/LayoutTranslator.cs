/*
 * Converts between saved wall layout records and the live wall model, in both directions. On load,
 * layout windows, templates, regions, banners, sources and properties become window and banner
 * requests, display regions and source schedules. Sources are found in the repository by id, then
 * by identity or matching crop, and otherwise built as transient definitions and registered
 * through the source definition service. Licence checks drop the source kinds the dongle does not
 * allow. On save, display windows, regions, banners and schedules are flattened back into layout
 * records, with property values read from the source properties service. Colours travel as
 * "A,R,G,B" strings that one pair of helpers writes and parses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NLog;
using Server.Core.Interface.Exceptions;
using Server.Core.Interface.Services;
using Server.Domain;
using Server.Domain.Enums;
using Server.Domain.Factories;
using Server.Domain.Models;
using Server.Domain.Models.Asset;
using Server.Domain.Models.ColouredBorders;
using Server.Domain.Models.Defaults;
using Server.Domain.Models.Defaults.Enum;
using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Defaults.PropertyModel;
using Server.Domain.Models.Frame;
using Server.Domain.Models.Layouts;
using Server.Domain.Models.Osd;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Templates;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.Asset;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Interface.Models;
using Server.Service.WallController.Operations.Windows.Interfaces;
using Server.Service.WallController.Services;
using Server.WebAPI.Interface.Models.Asset;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.Primitives;
using Server.WebAPI.Interface.Models.SourceProperties;
using Shared.Licensing.Interface;
using Shared.Sources.Interfaces;

namespace Server.Service.WallController.Operations.Layouts
{
    using Template = Server.Domain.Models.Templates.Template;
    using SourceDefinitionLifetime = Server.Domain.Enums.SourceDefinitionLifetime;
    using WindowStyleValue = System.Windows.WindowStyle;

    /// <summary>
    /// Every instance field is readonly and injected, and the only other field is a static logger,
    /// so no state is carried between calls. Results depend only on the arguments and on what the
    /// repositories, services and licence report at call time.
    /// </summary>
    public class LayoutTranslator : ILayoutTranslator
    {
        /// <summary>
        /// Converts coloured border models both ways: from the layout form when a region is
        /// rebuilt, and to it when a region is saved.
        /// </summary>
        private readonly ILayoutColouredBorderTranslator colouredBorderTranslator;
        /// <summary>
        /// Rebuilds OSD models from layout data and translates live OSD models back into their
        /// layout form.
        /// </summary>
        private readonly ILayoutOsdTranslator            layoutOsdTranslator;
        /// <summary>
        /// Handles three frame shapes: wall frames for GetFrameModel, and window frames in both
        /// directions for regions.
        /// </summary>
        private readonly ILayoutFrameTranslator          layoutFrameTranslator;
        /// <summary>
        /// Supplies the WallId stamped on every transient banner and source definition created
        /// here.
        /// </summary>
        private readonly IServerIdentityService          serverIdentityService;
        /// <summary>
        /// Read side of source lookup: by id, by identity plus provider name, and the child
        /// definitions of a parent. Nothing is written through it.
        /// </summary>
        private readonly ISourceDefinitionRepository     sourceDefinitionRepository;
        /// <summary>
        /// Write side: every transient source definition, cropped or not, is registered through
        /// AddSourceDefinitionAsync.
        /// </summary>
        private readonly ISourceDefinitionService        sourceDefinitionService;
        /// <summary>
        /// Queried only on save, to read the instance, definition and default property groups of a
        /// non-carousel source.
        /// </summary>
        private readonly ISourcePropertiesService        sourcePropertiesService;
        /// <summary>
        /// Builds the ISourceSchedule returned by LayoutSourceToSource from a resolved definition,
        /// buffer, duration and a new Guid.
        /// </summary>
        private readonly ISourceScheduleFactory          scheduleFactory;
        /// <summary>
        /// Used only on save, to read the restored bounds of a maximised window so that a reload
        /// recreates the normal-size window.
        /// </summary>
        private readonly IMoveWindowOperations           moveWindowsOperations;
        /// <summary>
        /// Consulted for the enterprise check on banners and for the Connect8Lite dongle type that
        /// restricts sources.
        /// </summary>
        private readonly ILicensing                      licensing;
        /// <summary>
        /// Provides the list of known banner definitions to search and registers new transient
        /// ones.
        /// </summary>
        private readonly IBannerDefinitionOperations     bannerDefinitionOperations;

        /// <summary>
        /// Parameters are matched by name, so the frame translator comes before the OSD translator
        /// here even though the fields are declared the other way round.
        /// </summary>
        public LayoutTranslator(ILayoutColouredBorderTranslator colouredBorderTranslator,
                                ILayoutFrameTranslator          layoutFrameTranslator,
                                ILayoutOsdTranslator            layoutOsdTranslator,
                                IServerIdentityService          serverIdentityService,
                                ISourceDefinitionRepository     sourceDefinitionRepository,
                                ISourceDefinitionService        sourceDefinitionService,
                                ISourcePropertiesService        sourcePropertiesService,
                                ISourceScheduleFactory          scheduleFactory,
                                IMoveWindowOperations           moveWindowsOperations,
                                ILicensing                      licensing,
                                IBannerDefinitionOperations     bannerDefinitionOperations)
        {
            this.colouredBorderTranslator = colouredBorderTranslator;
            this.layoutOsdTranslator = layoutOsdTranslator;
            this.layoutFrameTranslator = layoutFrameTranslator;
            this.serverIdentityService = serverIdentityService;
            this.sourceDefinitionRepository = sourceDefinitionRepository;
            this.sourceDefinitionService = sourceDefinitionService;
            this.sourcePropertiesService = sourcePropertiesService;
            this.scheduleFactory = scheduleFactory;
            this.moveWindowsOperations = moveWindowsOperations;
            this.licensing = licensing;
            this.bannerDefinitionOperations = bannerDefinitionOperations;
        }

        /// <summary>
        /// Returns null when the origin or its frame model is null. Otherwise the wall frame is
        /// rebuilt by the frame translator.
        /// </summary>
        public WallFrameModel GetFrameModel(LayoutOrigin layoutOrigin)
        {
            if (layoutOrigin?.FrameModel == null) return null;
            return layoutFrameTranslator.FromLayoutWallFrameModel(layoutOrigin.FrameModel);
        }

        /// <summary>
        /// Picks the property class from the Type string, which must equal the exact class name
        /// written by SourcePropertyToLayoutProperty through GetType().Name. Values are parsed with
        /// the standard Parse methods, so a malformed value throws FormatException rather than
        /// being skipped. An unrecognised Type returns null.
        /// </summary>
        public SourcePropertyInfo LayoutPropertyToSourceProperty(ISourceSchedule source, LayoutProperty layoutProperty)
        {
            SourcePropertyInfo property = null;

            switch (layoutProperty.Type)
            {
                // bool.Parse accepts "True" or "False" in any letter case.
                case nameof(SourcePropertyBoolInfo):
                    property = new SourcePropertyBoolInfo
                               {
                                   PropertyValue = bool.Parse(layoutProperty.Value)
                               };
                    break;
                case nameof(SourcePropertyStringInfo):
                    property = new SourcePropertyStringInfo
                               {
                                   PropertyValue = layoutProperty.Value
                               };
                    break;
                // Range, int and enum properties are all stored as plain integers, so each of the
                // three cases reads its value with int.Parse.
                case nameof(SourcePropertyRangeInfo):
                    property = new SourcePropertyRangeInfo
                               {
                                   PropertyValue = int.Parse(layoutProperty.Value)
                               };
                    break;
                case nameof(SourcePropertyIntInfo):
                    property = new SourcePropertyIntInfo
                               {
                                   PropertyValue = int.Parse(layoutProperty.Value)
                               };
                    break;
                case nameof(SourcePropertyEnumInfo):
                    property = new SourcePropertyEnumInfo
                               {
                                   PropertyValue = int.Parse(layoutProperty.Value)
                               };
                    break;
                case nameof(SourcePropertyToggleSwitchInfo):
                    property = new SourcePropertyToggleSwitchInfo
                               {
                                   PropertyValue = bool.Parse(layoutProperty.Value)
                               };
                    break;
                // The value must be four comma-separated bytes in A,R,G,B order, as
                // ConvertToColour expects.
                case nameof(SourcePropertyColourInfo):
                    property = new SourcePropertyColourInfo
                    {
                                   PropertyValue = ConvertToColour(layoutProperty.Value)
                               };
                    break;
            }

            // Leaving here for an unknown type means the schedule is never dereferenced in that
            // case.
            if (property == null) return null;

            // Stamps the definition, instance and provider from the schedule so the property
            // applies to that instance of that source.
            property.SourceDefinitionId = source.Definition.SourceDefinitionId;
            property.SourceInstanceId = source.Instance.SourceInstanceId;
            property.ProviderName = source.Definition.ProviderName;
            // Name must be a member name of SourcePropertyType. Enum.Parse is case-sensitive here
            // and throws ArgumentException for an unknown name.
            property.SourcePropertyType = (SourcePropertyType)SourcePropertyType.Parse(typeof(SourcePropertyType), layoutProperty.Name);

            return property;
        }

        /// <summary>
        /// The inverse of TemplateToLayoutTemplate. Grid size and name are copied, and each layout
        /// cell becomes one DisplayRegion holding only position and spans. A null Cells list would
        /// throw inside the loop.
        /// </summary>
        public Template LayoutTemplateToTemplate(LayoutTemplate layoutTemplate)
        {
            var template = new Template
                           {
                               TotalRows = layoutTemplate.Rows,
                               TotalColumns = layoutTemplate.Columns,
                               Name = layoutTemplate.TemplateName,
                               Cells = new List<ITemplateCell>()
                           };

            foreach (var layoutTemplateCell in layoutTemplate.Cells)
            {
                // Template cells are DisplayRegion objects that carry only their grid placement.
                // No sources, OSD, border or frame are set on them.
                var displayRegion = new DisplayRegion
                                    {
                                        Column = layoutTemplateCell.Column,
                                        Row = layoutTemplateCell.Row,
                                        ColumnSpan = layoutTemplateCell.ColumnSpan,
                                        RowSpan = layoutTemplateCell.RowSpan
                                    };

                // Cells keep the order they had in the layout.
                template.Cells.Add(displayRegion);
            }

            return template;
        }

        /// <summary>
        /// Bounds come straight from X, Y, Width and Height. TemplateCell is filled only for
        /// anchored windows: row 1, column 2 gives "x1_2". An unanchored window gets an empty
        /// string whatever its stored row and column are.
        /// </summary>
        public NewWindowRequest LayoutWindowToNewWindowRequest(LayoutWindow layoutWindow)
        {
            return new NewWindowRequest
                   {
                       Location = new Rectangle(layoutWindow.X, layoutWindow.Y, layoutWindow.Width, layoutWindow.Height),
                       CommandLineWindowNumber = layoutWindow.WindowNumber, 
                       ShowBorders = layoutWindow.HasBorders, 
                       IsMaximised = layoutWindow.IsMaximised,
                       IsTransparent = layoutWindow.IsTransparent,
                       IsAnchored  = layoutWindow.IsAnchored,
                       TemplateCell =  layoutWindow.IsAnchored ? string.Format("x{0}_{1}", layoutWindow.TemplateRow, layoutWindow.TemplateColumn) : string.Empty
                   };
        }

        /// <summary>
        /// The licence is checked first, so without an enterprise dongle nothing is looked up or
        /// created and a LicensingException is thrown. The request always overrides dimensions and
        /// font size with the layout's own values, so the definition's defaults for those are not
        /// used on the wall.
        /// </summary>
        public async Task<NewBannerRequest> LayoutBannerToNewBannerRequest(LayoutBanner layoutBanner)
        {
            if (!licensing.IsEnterpriseLevelDongle())
                throw new LicensingException(licensing, nameof(LayoutBannerToNewBannerRequest), "Banners are not supported under your current license");

            // May create and register a transient definition when no existing one matches.
            IBannerDefinition bannerDefinition = await GetBannerDefinition(layoutBanner);

            return new NewBannerRequest
                   {
                       BannerDefinitionId = bannerDefinition.BannerDefinitionId,
                       CliReferenceId     = layoutBanner.BannerNumber,
                       OverrideDimensions = true,
                       OverrideFontSize   = true,
                       DimensionsAreaOverride =
                           new RectangleDto
                           {
                               Height = layoutBanner.Height,
                               Width  = layoutBanner.Width,
                               X      = layoutBanner.X,
                               Y      = layoutBanner.Y
                           },
                       FontSizeOverride = layoutBanner.FontSize
                   };
        }

        /// <summary>
        /// Resolution order is id first, then name without regard to case, then a new transient
        /// definition. Each lookup re-reads the full definition list. When several definitions
        /// match, the first one in list order wins.
        /// </summary>
        private async Task<IBannerDefinition> GetBannerDefinition(LayoutBanner layoutBanner)
        {
            // First lookup the banner by Banner Definition ID
            IBannerDefinition bannerDefinition = bannerDefinitionOperations.GetBannerDefinition().FirstOrDefault(x => x.BannerDefinitionId == layoutBanner.BannerDefinitionId);
            
            if (bannerDefinition == null)
            {
                // Next lookup using the banner name
                bannerDefinition = bannerDefinitionOperations.GetBannerDefinition().FirstOrDefault(x => string.Equals(x.BannerName, layoutBanner.BannerName, StringComparison.InvariantCultureIgnoreCase));

                if (bannerDefinition == null)
                {
                    // If neither succeed - create a transient banner definition
                    bannerDefinition = await CreateTransientBannerDefinition(layoutBanner);
                }
            }

            return bannerDefinition;
        }

        /// <summary>
        /// Rebuilds a definition from the definition fields saved with the banner. It reuses the
        /// saved BannerDefinitionId, so a later load finds it by id. Integer speeds and alignment
        /// are cast straight to their enums with no range check.
        /// </summary>
        private async Task<IBannerDefinition> CreateTransientBannerDefinition(LayoutBanner layoutBanner)
        {
            // FontModel = { ... } is a nested initializer. It sets FontName on the FontModel
            // object the new definition already holds rather than assigning a new one, so that
            // object must not be null.
            var bannerDefinition = new BannerDefinition
                                   {
                                       BannerName           = layoutBanner.BannerName,
                                       BannerDefinitionId   = layoutBanner.BannerDefinitionId,
                                       Lifetime             = SourceDefinitionLifetime.Transient,
                                       WallId               = serverIdentityService.ServerIdentity.WallId,
                                       IsRssStream          = layoutBanner.IsRssStream,
                                       RssUrl               = layoutBanner.RssUrl,
                                       RssDelimiter         = layoutBanner.RssDelimiter,
                                       RssSeparator         = layoutBanner.RssSeparator,
                                       IsRssBrief           = layoutBanner.IsRssBrief,
                                       TextField            = layoutBanner.TextField,
                                       FontColour           = Color.FromArgb(layoutBanner.FontColourArgb), 
                                       FontModel            = { FontName = layoutBanner.FontName},
                                       FontSize             = layoutBanner.FontSize,
                                       BackgroundColour     = Color.FromArgb(layoutBanner.BackgroundColourArgb),
                                       IsBackgroundTransparent = layoutBanner.IsBackgroundTransparent, 
                                       Margin               = layoutBanner.Margin,
                                       DefaultWidth         = layoutBanner.DefaultWidth, 
                                       FlashSpeed           = (BannerBlinkSpeed)layoutBanner.FlashSpeed,
                                       ScrollSpeed          = (BannerScrollSpeed)layoutBanner.ScrollSpeed, 
                                       IsDirectionRight     = layoutBanner.IsDirectionRight, 
                                       RssRefreshRate       = TimeSpan.FromMinutes(layoutBanner.RssRefreshRateMinutes),
                                       TextAlignment        = (Server.Domain.Enums.TextAlignment)layoutBanner.TextAlignment
                                   };

            // Registered before returning, so the BannerDefinitionId placed in the request refers
            // to a known definition.
            await bannerDefinitionOperations.AddBannerDefinitionAsync(bannerDefinition);

            return bannerDefinition;
        }

        /// <summary>
        /// Resolves a saved source to a schedule. The id is tried first. A cropped source then
        /// looks for an existing crop child with identical geometry, or creates a transient one. An
        /// uncropped source looks up by identity, or creates a transient one. A null result means
        /// the source could not be used, and the caller gets null instead of a schedule.
        /// </summary>
        public async Task<ISourceSchedule> LayoutSourceToSource(LayoutSource layoutSource)
        {
            ISourceDefinition source = GetSourceById(layoutSource);

            if (source == null)
            {
                // Crop is read without a null check, so every layout source must carry a Crop
                // object, even an uncropped one.
                if (layoutSource.Crop.IsCropped)
                {
                    source = GetSourceCropChild(layoutSource) ?? await TryAddTransientCroppedSourceDefinition(layoutSource);
                }
                else
                {
                    // Only the uncropped path catches UriFormatException. It can come from new Uri
                    // in the Connect8Lite SQX check or in transient Web and SQX creation. An
                    // exception on the cropped path propagates to the caller.
                    try
                    {
                        source = GetSourceByIdentity(layoutSource) ?? await TryAddTransientSourceDefinition(layoutSource);
                    }
                    catch (UriFormatException ufe)
                    {
                        // Only provider and name are logged. The source then counts as unavailable
                        // rather than stopping the whole layout.
                        Logger.Error($"UriFormatException adding transient source definition for provider={layoutSource.ProviderName} name={layoutSource.Name}");

                        source = null;
                    }
                }
            }

            if (source == null)
            {
                // This can be the case if that source was disabled as part of the license downgrade.
                return null;
            }

            // Buffer and Duration are TimeSpan strings as written by SourceToLayoutSource, for
            // example "00:00:10", and TimeSpan.Parse throws on anything else. Each schedule gets a
            // fresh Guid, so the same definition loaded twice yields two distinct schedules.
            return scheduleFactory.Create(source, TimeSpan.Parse(layoutSource.Buffer), TimeSpan.Parse(layoutSource.Duration), Guid.NewGuid());
        }

        /// <summary>
        /// The new region is linked to its parent and added to the window's region list before its
        /// data is set, so it is already part of the window when the translators run.
        /// </summary>
        public IDisplayRegion LayoutRegionToChildDisplayRegion(LayoutRegion layoutRegion, IDisplayWindow window)
        {
            var region = new DisplayRegion();
            region.Parent = window.Region;
            window.Region.Regions.Add(region);

            SetRegionData(layoutRegion, region);

            // The frame belongs on the window region. DisplayWindowToLayoutWindow reads
            // WindowFrame from the window region when saving, so copying it up keeps a save and
            // reload consistent. A later child with a frame replaces an earlier one's.
            if (region.WindowFrame != null)
            {
                // borders / frame must be passed to the window region
                window.Region.WindowFrame = region.WindowFrame;
            }

            return region;
        }

        /// <summary>
        /// Writes the layout data onto the window's own region rather than a new child. This is the
        /// counterpart of the save path that stores the window region itself when it has no child
        /// regions.
        /// </summary>
        public IDisplayRegion LayoutRegionToWindowDisplayRegion(LayoutRegion layoutRegion, IDisplayWindow window)
        {
            return SetRegionData(layoutRegion, window.Region);
        }

        public LayoutWindow DisplayWindowToLayoutWindow(IDisplayWindow displayWindow)
        {
            // For a maximised window the restored position is saved instead of the full-screen
            // rectangle. Together with IsMaximised, this lets a reload maximise a window whose
            // normal bounds are still correct.
            var displayRect = displayWindow.Region.IsMaximised ? moveWindowsOperations.GetRestoredWindowPosition(displayWindow) : displayWindow.Region.WindowRect;
            var layoutWindow = new LayoutWindow
                               {
                                   HasBorders   = displayWindow.WindowStyle != WindowStyleValue.None, 
                                   Height       = Convert.ToInt32(displayRect.Height),
                                   Width        = Convert.ToInt32(displayRect.Width),
                                   X            = Convert.ToInt32(displayRect.X),
                                   Y            = Convert.ToInt32(displayRect.Y), 
                                   IsMaximised  = displayWindow.Region.IsMaximised, 
                                   Regions      = new List<LayoutRegion>(),
                                   Template     = TemplateToLayoutTemplate(displayWindow.Region.Template), 
                                   TemplateColumn = displayWindow.Region.Column,
                                   TemplateRow    = displayWindow.Region.Row, 
                                   WindowNumber   = displayWindow.Region.WindowProperties.CommandLineWindowNumber, 
                                   IsTransparent  = displayWindow.Region.IsTransparent,
                                   IsAnchored     = displayWindow.Region.IsAnchored
                               };

            // Each child region is saved with the window region's frame. A window with no children
            // saves its own region as the only entry. Either way the layout window holds at least
            // one region.
            if (displayWindow.Region.Regions.Any())
            {
                foreach (var region in displayWindow.Region.Regions)
                {
                    layoutWindow.Regions.Add(DisplayRegionToLayoutRegion(region, displayWindow.Region.WindowFrame));
                }
            }
            else
            {
                layoutWindow.Regions.Add(DisplayRegionToLayoutRegion(displayWindow.Region, displayWindow.Region.WindowFrame));
            }


            return layoutWindow;
        }

        /// <summary>
        /// Saves both the placement (area, display font size, display margin) and the full
        /// definition, so CreateTransientBannerDefinition can rebuild the banner on a server where
        /// neither the id nor the name is known. FontSize and Margin hold the displayed values,
        /// while DefaultFontSize and DefaultMargin hold the definition's.
        /// </summary>
        public LayoutBanner BannerRegionToLayoutBanner(IBannerRegion bannerRegion)
        {
            return new LayoutBanner
                   {
                       BannerDefinitionId = bannerRegion.BannerDefinition.BannerDefinitionId,
                       BannerNumber = bannerRegion.CliReferenceId,
                       X = bannerRegion.BannerArea.X,
                       Y = bannerRegion.BannerArea.Y,
                       Height = bannerRegion.BannerArea.Height,
                       Width = bannerRegion.BannerArea.Width,
                       FontSize = bannerRegion.DisplayFontSize,
                       Margin = bannerRegion.DisplayMargin,

                       BannerName = bannerRegion.BannerDefinition.BannerName,
                       IsRssStream = bannerRegion.BannerDefinition.IsRssStream,
                       RssUrl = bannerRegion.BannerDefinition.RssUrl,
                       RssDelimiter = bannerRegion.BannerDefinition.RssDelimiter,
                       RssSeparator = bannerRegion.BannerDefinition.RssSeparator,
                       IsRssBrief = bannerRegion.BannerDefinition.IsRssBrief,
                       RssRefreshRateMinutes = Convert.ToInt32(bannerRegion.BannerDefinition.RssRefreshRate.TotalMinutes),
                       TextField = bannerRegion.BannerDefinition.TextField,
                       FontColourArgb = bannerRegion.BannerDefinition.FontColour.ToArgb(),
                       FontName = bannerRegion.BannerDefinition.FontName,
                       BackgroundColourArgb = bannerRegion.BannerDefinition.BackgroundColour.ToArgb(),
                       IsBackgroundTransparent = bannerRegion.BannerDefinition.IsBackgroundTransparent,
                       DefaultFontSize = bannerRegion.BannerDefinition.FontSize,
                       DefaultMargin = bannerRegion.BannerDefinition.Margin,
                       DefaultWidth = bannerRegion.BannerDefinition.DefaultWidth,
                       FlashSpeed = (int)bannerRegion.BannerDefinition.FlashSpeed,
                       ScrollSpeed = (int)bannerRegion.BannerDefinition.ScrollSpeed,
                       IsDirectionRight = bannerRegion.BannerDefinition.IsDirectionRight,                      
                       TextAlignment = (int)bannerRegion.BannerDefinition.TextAlignment
                   };
        }

        /// <summary>
        /// The inverse of LayoutTemplateToTemplate. Only position and spans of each cell are kept.
        /// </summary>
        public LayoutTemplate TemplateToLayoutTemplate(Template template)
        {
            var layoutTemplate = new LayoutTemplate
                           {
                               TemplateName = template.Name,
                               Columns = template.TotalColumns,
                               Rows = template.TotalRows,
                               Cells = new List<LayoutTemplateCell>()
                           };

            // Select runs lazily but AddRange enumerates it at once, so the cells are copied here
            // in the template's order.
            layoutTemplate.Cells.AddRange(template.Cells.Select(x => new LayoutTemplateCell
                                                                     {  Column = x.Column,
                                                                        Row = x.Row,
                                                                        ColumnSpan = x.ColumnSpan,
                                                                        RowSpan = x.RowSpan
                                                                     }));

            return layoutTemplate;
        }

        /// <summary>
        /// Resets Sources to a new empty linked list, so any sources the region held are dropped
        /// and none are restored by this method. OSD, border and frame are rebuilt by their
        /// translators from the layout models. The same region instance is returned.
        /// </summary>
        private IDisplayRegion SetRegionData(LayoutRegion layoutRegion, IDisplayRegion displayRegion)
        {            
            displayRegion.Column = layoutRegion.TemplateColumn;
            displayRegion.Row = layoutRegion.TemplateRow;
            displayRegion.IsCarouselActive = layoutRegion.IsCarouselActive;
            displayRegion.SkipVisionNoSignalCarousel = layoutRegion.SkipVisionNoSignalCarousel;
            displayRegion.Sources = new LinkedList<ISourceSchedule>();
            displayRegion.Osd = layoutOsdTranslator.RebuildOsdModel(layoutRegion.OsdModel);
            displayRegion.BorderModel = colouredBorderTranslator.FromLayoutColouredBorderModel(layoutRegion.BorderModel);
            displayRegion.WindowFrame = layoutFrameTranslator.FromLayoutWindowFrameModel(layoutRegion.FrameModel);

            return displayRegion;
        }

        /// <summary>
        /// If the license is in 8-channel mode then do not allow cropped sources, non-file SQX sources,
        /// Quant sources or VNC sources.
        /// </summary>
        private bool CheckForBasicRestrictions(LayoutSource layoutSource, ISourceDefinition source)
        {
            // Any dongle other than Connect8Lite allows every source. A true result means allowed,
            // and callers turn false into a null source.
            if (licensing.GetDongleType() != DongleType.Connect8Lite)
            {
                return true;
            }

            // Under Connect8Lite every cropped source is refused before its definition is
            // examined.
            if (layoutSource.Crop.IsCropped)
            {
                return false;
            }

            // Only file-based SQX sources pass. new Uri throws UriFormatException if the identity
            // is not an absolute URI. A null source fails every is test and passes.
            if (source is SqxSourceDefinition sqxSource &&
                !new Uri(sqxSource.Identity).IsFile)
            {
                return false;
            }

            if (source is QuantSourceDefinition ||
                source is VncSourceDefinition)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A definition the restrictions refuse is treated as not found. The caller then goes on to
        /// the other lookups.
        /// </summary>
        private ISourceDefinition GetSourceById(LayoutSource layoutSource)
        {
            var source = sourceDefinitionRepository.GetSourceDefinitionById(layoutSource.SourceDefinitionId);

            if (!CheckForBasicRestrictions(layoutSource, source)) return null;

            return source;
        }

        /// <summary>
        /// Looks up by identity together with the provider name saved in the layout, with the same
        /// restriction check as the lookup by id.
        /// </summary>
        private ISourceDefinition GetSourceByIdentity(LayoutSource layoutSource)
        {
            var source = sourceDefinitionRepository.GetSourceDefinitionByIdentity(layoutSource.Identity, layoutSource.ProviderName);

            if( !CheckForBasicRestrictions(layoutSource, source) ) return null;

            return source;
        }

        /// <summary>
        /// The parent is found by identity under the licence restrictions, and a missing parent
        /// yields null without creating anything. The child must match all six numbers exactly. A
        /// 960x540 crop at 0,0 of a 1920x1080 source matches only a child with that crop and that
        /// original size.
        /// </summary>
        private ISourceDefinition GetSourceCropChild(LayoutSource layoutSource)
        {
            var source = GetSourceByIdentity(layoutSource);

            if (source == null) return null; //Do not create source

            return sourceDefinitionRepository
                .GetChildSourcesForSourceDefinition(source)
                .OfType<ICroppedSourceDefinition>().FirstOrDefault(x => x.Crop.Height       == layoutSource.Crop.Height
                                                                        && x.Crop.Width        == layoutSource.Crop.Width
                                                                        && x.Crop.X            == layoutSource.Crop.X
                                                                        && x.Crop.Y            == layoutSource.Crop.Y
                                                                        && x.OriginalSourceSize.Height == layoutSource.Crop.SourceHeight
                                                                        && x.OriginalSourceSize.Width  ==  layoutSource.Crop.SourceWidth);
        }

        /// <summary>
        /// Only SQX and RGB providers can produce a cropped source; any other provider returns
        /// null. The child gets a new Guid and the layout's name, and is stored as transient with
        /// its crop rectangle and original source size.
        /// </summary>
        private async Task<ISourceDefinition> TryAddTransientCroppedSourceDefinition(LayoutSource layoutSource)
        {
            ISourceDefinition source = null;

            switch (layoutSource.ProviderName)
            {
                case ProviderNameType.Sqx:
                {
                    //Does parent exist
                    SqxSourceDefinition sqxSource =
                        (SqxSourceDefinition) (GetSourceByIdentity(layoutSource) ??
                                               await TryAddTransientSourceDefinition(layoutSource, true));
                    
                    if(sqxSource != null)
                        source = new SqxChildSourceDefinition(sqxSource, Guid.NewGuid(), layoutSource.Name, serverIdentityService.ServerIdentity.WallId);
                    break;
                }
                case ProviderNameType.Rgb:
                {
                    // The RGB parent is read straight from the repository, without the restriction
                    // check, and is never created. A missing parent leaves source null.
                    ISourceDefinition parentSource = sourceDefinitionRepository.GetSourceDefinitionByIdentity(layoutSource.Identity, ProviderNameType.Rgb);
                    
                    if (parentSource != null)
                        source = new RgbChildSourceDefinition(
                            parentSource.SourceDefinitionId,
                            Guid.NewGuid(),
                            layoutSource.Name,
                            serverIdentityService.ServerIdentity.WallId);

                    break;
                }
            }

            if (source != null)
            {
                // Both child types are cast to ICroppedSourceDefinition here. The crop rectangle
                // and original size are set after construction and before registration.
                var crop = (ICroppedSourceDefinition)source;
                crop.Crop = new Rectangle(layoutSource.Crop.X, layoutSource.Crop.Y, layoutSource.Crop.Width, layoutSource.Crop.Height);
                crop.OriginalSourceSize = new System.Drawing.Size(layoutSource.Crop.SourceWidth, layoutSource.Crop.SourceHeight);
                source.Lifetime = SourceDefinitionLifetime.Transient;
                // No exception handler here: a failure while registering the child propagates to
                // LayoutSourceToSource.
                await sourceDefinitionService.AddSourceDefinitionAsync(source);
            }

            return source;
        }

        /// <summary>
        /// Builds a new definition for Web, Quant, VNC or SQX from the saved identity and
        /// properties; any other provider yields null. Defaults are matched by SourcePropertyType
        /// member name and parsed per type. A successful build is marked transient and registered.
        /// useParentSourceName affects only the SQX name.
        /// </summary>
        private async Task<ISourceDefinition> TryAddTransientSourceDefinition(LayoutSource layoutSource, bool useParentSourceName = false)
        {
            ISourceDefinition source = null;

            switch (layoutSource.ProviderName)
            {
                case ProviderNameType.Web:
                    source = new WebSourceDefinition(Guid.NewGuid(), layoutSource.Name, serverIdentityService.ServerIdentity.WallId);

                    ((UriBasedSourceDefinitionBase)source).Uri = new Uri(layoutSource.Identity);

                    // Names that match none of the listed defaults are ignored. A repeated name
                    // overwrites the earlier value.
                    foreach (var layoutProperty in layoutSource.DefaultProperties)
                    {
                        if (layoutProperty.Name == SourcePropertyType.Zoom.ToString())
                        {
                            source.Defaults.Defaults[DefaultTypes.Zoom] = new IntPropertyDefault(int.Parse(layoutProperty.Value));
                        }
                        else if (layoutProperty.Name == SourcePropertyType.BrowserRefreshInterval.ToString())
                        {
                            source.Defaults.Defaults[DefaultTypes.Refresh] = new IntPropertyDefault(int.Parse(layoutProperty.Value));
                        }
                        else if (layoutProperty.Name == SourcePropertyType.WindowHeight.ToString())
                        {
                            source.Defaults.Defaults[DefaultTypes.Height] = new IntPropertyDefault(int.Parse(layoutProperty.Value));
                        }
                        else if (layoutProperty.Name == SourcePropertyType.WindowWidth.ToString())
                        {
                            source.Defaults.Defaults[DefaultTypes.Width] = new IntPropertyDefault(int.Parse(layoutProperty.Value));
                        }
                        else if (layoutProperty.Name == SourcePropertyType.BorderColour.ToString())
                        {
                            source.Defaults.Defaults[DefaultTypes.BorderColour] = new ColourPropertyDefault(ConvertToColour(layoutProperty.Value));
                        }
                    }
                    break;

                case ProviderNameType.Quant:
                    // Quant sources are refused under Connect8Lite before any property is parsed.
                    if (licensing.GetDongleType() == DongleType.Connect8Lite) return null;
                    
                    // The area is stored as "X,Y,Width,Height", as written by
                    // AddLayoutPropertiesToQuantSource. All four parts must be present and
                    // numeric, or indexing or double.Parse throws.
                    var areaUnscaled_rDuVmm = (layoutSource.DefinitionProperties.FirstOrDefault(d => d.Name == nameof(QuantSourceWindow.AreaUnscaled_rDuVmm))?.Value ?? string.Empty).Split(',');
                    Rect areaUnscaled_rDuVmmRect = new Rect
                                                   {
                                                       X = double.Parse(areaUnscaled_rDuVmm[0]),
                                                       Y = double.Parse(areaUnscaled_rDuVmm[1]),
                                                       Width = double.Parse(areaUnscaled_rDuVmm[2]),
                                                       Height = double.Parse(areaUnscaled_rDuVmm[3])
                                                   };

                    // A missing text field becomes an empty string, and a missing numeric id is
                    // read as "0".
                    var quantSourceWindow = new QuantSourceWindow()
                                            {
                                                AreaUnscaled_rDuVmm = areaUnscaled_rDuVmmRect,                                               
                                                DesktopName = layoutSource.DefinitionProperties.FirstOrDefault(d => d.Name == nameof(QuantSourceWindow.DesktopName))?.Value ?? string.Empty,
                                                FullFilePath = layoutSource.DefinitionProperties.FirstOrDefault(d => d.Name == nameof(QuantSourceWindow.FullFilePath))?.Value ?? string.Empty,
                                                FullExePath = layoutSource.DefinitionProperties.FirstOrDefault(d => d.Name == nameof(QuantSourceWindow.FullExePath))?.Value ?? string.Empty,
                                                IconBase64 = layoutSource.DefinitionProperties.FirstOrDefault(d => d.Name == nameof(QuantSourceWindow.IconBase64))?.Value ?? string.Empty,
                                                PreloadId = int.Parse(layoutSource.DefinitionProperties.FirstOrDefault(d => d.Name == nameof(QuantSourceWindow.PreloadId))?.Value ?? "0"),
                                                PwIdStr = layoutSource.DefinitionProperties.FirstOrDefault(d => d.Name == nameof(QuantSourceWindow.PwIdStr))?.Value ?? string.Empty,
                                                ScDId = int.Parse(layoutSource.DefinitionProperties.FirstOrDefault(d => d.Name == nameof(QuantSourceWindow.ScDId))?.Value ?? "0"),
                                                ScId = int.Parse(layoutSource.DefinitionProperties.FirstOrDefault(d => d.Name == nameof(QuantSourceWindow.ScId))?.Value ?? "0"),
                                                SwIdStr = layoutSource.DefinitionProperties.FirstOrDefault(d => d.Name == nameof(QuantSourceWindow.SwIdStr))?.Value ?? string.Empty,
                                                Title = layoutSource.DefinitionProperties.FirstOrDefault(d => d.Name == nameof(QuantSourceWindow.Title))?.Value ?? string.Empty
                                            };

                    source = new QuantSourceDefinition(Guid.NewGuid(), layoutSource.Name, serverIdentityService.ServerIdentity.WallId, quantSourceWindow);
                    break;

                case ProviderNameType.Vnc:
                    if (licensing.GetDongleType() == DongleType.Connect8Lite) return null;
                    
                    // The VNC source is created only when Port parses as a ushort (0 to 65535).
                    // Otherwise source stays null and the method returns null. A missing password
                    // leaves Password null, and the host address is the saved identity.
                    if ( ushort.TryParse(layoutSource.DefinitionProperties.FirstOrDefault(x => x.Name == nameof(VncSourceDefinition.Port))?.Value, out ushort port))
                    {
                        string  password = layoutSource.DefinitionProperties.FirstOrDefault(x => x.Name == nameof(VncSourceDefinition.Password))?.Value;

                        source = new VncSourceDefinition(Guid.NewGuid(), layoutSource.Name, serverIdentityService.ServerIdentity.WallId)
                                 {
                                     HostAddress = layoutSource.Identity,
                                     Password = password,
                                     Port = port,
                                 };
                    }

                    // The null check skips defaults when no VNC definition was built because the
                    // port was invalid.
                    foreach (var layoutProperty in layoutSource.DefaultProperties)
                    {
                        if (source != null && layoutProperty.Name == SourcePropertyType.BorderColour.ToString())
                        {
                            source.Defaults.Defaults[DefaultTypes.BorderColour] = new ColourPropertyDefault(ConvertToColour(layoutProperty.Value));
                        }
                    }
                    break;
                        
                case ProviderNameType.Sqx:
                    // Only network SQX sources are created here, never file-based ones, and none
                    // under Connect8Lite. A malformed identity throws UriFormatException from new
                    // Uri.
                    if (new Uri(layoutSource.Identity).IsFile || licensing.GetDongleType() == DongleType.Connect8Lite) return null;
                                       
                    Uri uri = null;
                    // The on-demand URI comes from the optional SiteGuardHostname definition
                    // property. A missing or blank value leaves OnDemandUri null.
                    LayoutProperty siteGuardHostnameProperty = layoutSource.DefinitionProperties.FirstOrDefault(d => d.Name == nameof(SourcePropertyType.SiteGuardHostname));
                    if (!string.IsNullOrWhiteSpace(siteGuardHostnameProperty?.Value))
                        uri = new Uri(siteGuardHostnameProperty.Value);

                    // When a transient parent is created for a cropped SQX source, it takes the
                    // parent's saved name rather than the crop child's name.
                    string sourceName = useParentSourceName ? layoutSource.Crop.SourceName : layoutSource.Name;
                    source = new SqxSourceDefinition(Guid.NewGuid(), sourceName, serverIdentityService.ServerIdentity.WallId)
                             {
                                 Uri = new Uri(layoutSource.Identity),
                                 OnDemandUri = uri
                             };

                    foreach (var layoutProperty in layoutSource.DefaultProperties)
                    {
                        if (layoutProperty.Name == SourcePropertyType.AudioEnabled.ToString())
                        {
                            source.Defaults.Defaults[DefaultTypes.VideoMute] = new BoolPropertyDefault(bool.Parse(layoutProperty.Value));
                        }
                        else if (layoutProperty.Name == SourcePropertyType.BackendBrightness.ToString())
                        {
                            source.Defaults.Defaults[DefaultTypes.BrightnessLocal] = new IntPropertyDefault(int.Parse(layoutProperty.Value));
                        }
                        else if (layoutProperty.Name == SourcePropertyType.Contrast.ToString())
                        {
                            source.Defaults.Defaults[DefaultTypes.ContrastLocal] = new IntPropertyDefault(int.Parse(layoutProperty.Value));
                        }
                        else if (layoutProperty.Name == SourcePropertyType.BorderColour.ToString())
                        {
                            source.Defaults.Defaults[DefaultTypes.BorderColour] = new ColourPropertyDefault(ConvertToColour(layoutProperty.Value));
                        }
                        else if (layoutProperty.Name == SourcePropertyType.AudioMute.ToString())
                        {
                            source.Defaults.Defaults[DefaultTypes.AudioMute] = new ColourPropertyDefault(ConvertToColour(layoutProperty.Value));
                        }
                        else if (layoutProperty.Name == SourcePropertyType.StaleDataColour.ToString())
                        {
                            source.Defaults.Defaults[DefaultTypes.NoSignalBackground] = new ColourPropertyDefault(ConvertToColour(layoutProperty.Value));
                        }
                    }
                    break;
            }

            if (source != null)
            {
                // Set before registration, so the definition is already transient when the service
                // receives it.
                source.Lifetime = SourceDefinitionLifetime.Transient;

                try
                {
                    // A MissingProviderException means the definition is not registered, and null
                    // is returned so the source counts as unavailable.
                    await sourceDefinitionService.AddSourceDefinitionAsync(source);
                }
                catch (MissingProviderException mp)
                {
                    return null;
                }
            }

            return source;
        }

        /// <summary>
        /// Parses four comma-separated bytes in A,R,G,B order into a WPF colour. For example,
        /// "255,0,128,255" gives alpha 255, red 0, green 128, blue 255. A part outside 0 to 255
        /// makes byte.Parse throw, and fewer than four parts cause an index error. This is the
        /// format SourcePropertyToLayoutProperty writes.
        /// </summary>
        private System.Windows.Media.Color ConvertToColour(string layoutValue)
        {
            string[] colourStrings = layoutValue.Split(',');

            return System.Windows.Media.Color.FromArgb(byte.Parse(colourStrings[0]), byte.Parse(colourStrings[1]), byte.Parse(colourStrings[2]), byte.Parse(colourStrings[3]));
        }

        /// <summary>
        /// The frame model is passed in from the window region rather than read from this region,
        /// matching where LayoutRegionToChildDisplayRegion puts it on load.
        /// </summary>
        private LayoutRegion DisplayRegionToLayoutRegion(IDisplayRegion displayRegion, WindowFrameModel windowFrameModel)
        {
            var layoutRegion = new LayoutRegion
                               {
                                   TemplateColumn = displayRegion.Column,
                                   TemplateRow = displayRegion.Row,
                                   IsCarouselActive = displayRegion.IsCarouselActive,
                                   SkipVisionNoSignalCarousel = displayRegion.SkipVisionNoSignalCarousel,
                                   Sources = new List<LayoutSource>(),
                                   OsdModel = layoutOsdTranslator.TranslateToLayoutOsd(displayRegion.Osd),
                                   BorderModel = colouredBorderTranslator.ToLayoutColouredBorderModel(displayRegion.BorderModel),
                                   FrameModel = layoutFrameTranslator.ToLayoutWindowFrameModel(windowFrameModel)
                               };

            // A carousel saves every scheduled source in order. Otherwise only the current source
            // is saved, and a region showing nothing saves an empty Sources list.
            if (displayRegion.IsCarousel)
            {
                layoutRegion.Sources.AddRange(displayRegion.Sources.Select(x => SourceToLayoutSource(x, displayRegion)));
            }
            else if (displayRegion.CurrentSource != null)
            {
                layoutRegion.Sources.Add(SourceToLayoutSource(displayRegion.CurrentSource, displayRegion));
            }

            return layoutRegion;
        }

        /// <summary>
        /// Type is the runtime class name, which LayoutPropertyToSourceProperty matches with
        /// nameof.
        /// </summary>
        private LayoutProperty SourcePropertyToLayoutProperty(SourcePropertyInfo property)
        {
            switch (property)
            {
                // Colours are written as "A,R,G,B" so ConvertToColour can read them back.
                case SourcePropertyColourInfo colourInfo:
                    return new LayoutProperty
                           {
                               Name = property.SourcePropertyType.ToString(),
                               Value = $"{colourInfo.PropertyValue.A},{colourInfo.PropertyValue.R},{colourInfo.PropertyValue.G},{colourInfo.PropertyValue.B}",
                               Type = property.GetType().Name
                           };

                // Other property types rely on ToString producing a value that the matching Parse
                // call accepts on load.
                default:
                    return new LayoutProperty
                           {
                               Name = property.SourcePropertyType.ToString(),
                               Value = property.ToString(),
                               Type = property.GetType().Name
                           };
            }
        }

        /// <summary>
        /// Buffer and Duration use TimeSpan.ToString, which TimeSpan.Parse reads back. Cropped
        /// definitions also save the crop geometry and the parent's name and size, so a reload can
        /// find or rebuild both parent and child. Carousel entries save only an audio flag; a
        /// single current source saves properties read from the properties service.
        /// </summary>
        private LayoutSource SourceToLayoutSource(ISourceSchedule source, IDisplayRegion displayRegion)
        {
            var layoutSource = new LayoutSource
                               {
                                   Buffer                 = source.Buffer.ToString(),
                                   Duration               = source.Duration.ToString(),
                                   SourceDefinitionId     = source.Definition.SourceDefinitionId,
                                   ProviderName           = source.Definition.ProviderName,
                                   Name                   = source.Definition.Name,
                                   Identity               = source.Definition.Identity,
                                   DefinitionProperties   = new List<LayoutProperty>(),
                                   DefaultProperties      = new List<LayoutProperty>(),
                                   InstanceProperties     = new List<LayoutProperty>(),
                                   Crop                   = new LayoutSourceCrop()
                               };

            if (source.Definition is ICroppedSourceDefinition crop)
            {
                layoutSource.Crop.IsCropped    = true;
                layoutSource.Crop.X            = crop.Crop.X;
                layoutSource.Crop.Y            = crop.Crop.Y;
                layoutSource.Crop.Width        = crop.Crop.Width;
                layoutSource.Crop.Height       = crop.Crop.Height;
                // Stores the parent's name so that TryAddTransientSourceDefinition can name a
                // recreated SQX parent.
                layoutSource.Crop.SourceName   = crop.ParentSourceDefinition.Name;
                layoutSource.Crop.SourceWidth  = crop.OriginalSourceSize.Width;
                layoutSource.Crop.SourceHeight = crop.OriginalSourceSize.Height;
            }

            // For RGB, ACC and SQX sources in a carousel, the region-wide IsAudioEnabled is saved
            // as the source's AudioEnabled property and the properties service is not queried.
            // Other carousel sources save no instance properties.
            if (displayRegion.IsCarousel)
            {
                if (source.Definition is IRgbSourceDefinition || source.Definition is IAccSourceDefinition 
                                                              || source.Definition is ISqxSourceDefinition)
                {
                    layoutSource.InstanceProperties.Add(SourcePropertyToLayoutProperty(
                                                            new SourcePropertyBoolInfo
                                                            {
                                                                SourcePropertyType = SourcePropertyType.AudioEnabled,
                                                                PropertyValue = displayRegion.IsAudioEnabled
                                                            }));
                }
            }
            else
            {
                // Reads the live property groups for this instance. A group that is absent adds
                // nothing.
                var sourceProperty = sourcePropertiesService.GetSourceLayoutProperties(source.Instance.SourceInstanceId);

                var instanceProperties = sourceProperty.Groups.FirstOrDefault(x => x.Group == SourceGroupInfo.GroupTypes.Instance);
                if (instanceProperties != null)
                {
                    layoutSource.InstanceProperties.AddRange(instanceProperties.Properties.Select(SourcePropertyToLayoutProperty));
                }

                var quantSource = source.Definition as IQuantSourceDefinition;

                // Quant definitions are saved from their window fields, not from the service's
                // definition and default groups, because TryAddTransientSourceDefinition rebuilds
                // them by those field names.
                if (quantSource != null)
                {
                    AddLayoutPropertiesToQuantSource(layoutSource, quantSource);
                }
                else
                {
                    var definitionProperties = sourceProperty.Groups.FirstOrDefault(x => x.Group == SourceGroupInfo.GroupTypes.Definition);
                    if (definitionProperties != null)
                    {
                        layoutSource.DefinitionProperties.AddRange(
                                                                    definitionProperties
                                                                       .Properties.Select(SourcePropertyToLayoutProperty));
                    }

                    var defaultProperties = sourceProperty.Groups.FirstOrDefault(x => x.Group == SourceGroupInfo.GroupTypes.Defaults);
                    if (defaultProperties != null)
                    {
                        layoutSource.DefaultProperties.AddRange(
                                                                defaultProperties
                                                                   .Properties.Select(SourcePropertyToLayoutProperty));
                    }
                }
            }

            return layoutSource;
        }

        /// <summary>
        /// Writes each Quant window field as a named definition property. The names come from
        /// nameof, so they match the lookups in the Quant case of TryAddTransientSourceDefinition.
        /// These Type strings are not property class names, so the fields are read back by name
        /// only.
        /// </summary>
        private void AddLayoutPropertiesToQuantSource(LayoutSource layoutSource,
                                                      IQuantSourceDefinition quantSourceDefinition)
        {
            // Written as "X,Y,Width,Height" with current-culture number formatting, which
            // double.Parse on load also uses.
            layoutSource.DefinitionProperties.Add(new LayoutProperty()
                                       {
                                           Name = nameof(quantSourceDefinition.QuantSourceWindow.AreaUnscaled_rDuVmm),
                                           Value = $"{quantSourceDefinition.QuantSourceWindow.AreaUnscaled_rDuVmm.X}," +
                                                $"{quantSourceDefinition.QuantSourceWindow.AreaUnscaled_rDuVmm.Y}," +
                                                $"{quantSourceDefinition.QuantSourceWindow.AreaUnscaled_rDuVmm.Width}," +
                                                $"{quantSourceDefinition.QuantSourceWindow.AreaUnscaled_rDuVmm.Height}",
                                           Type = "string"
                                       });

            layoutSource.DefinitionProperties.Add(new LayoutProperty()
                                       {
                                           Name = nameof(quantSourceDefinition.QuantSourceWindow.DesktopName),
                                           Value = quantSourceDefinition.QuantSourceWindow.DesktopName,
                                           Type = "string"
                                       });
                                   
            layoutSource.DefinitionProperties.Add(new LayoutProperty()
                                       {
                                           Name = nameof(quantSourceDefinition.QuantSourceWindow.FullExePath),
                                           Value = quantSourceDefinition.QuantSourceWindow.FullExePath,
                                           Type = "string"
                                       });
            layoutSource.DefinitionProperties.Add(new LayoutProperty()
                                       {
                                           Name = nameof(quantSourceDefinition.QuantSourceWindow.FullFilePath),
                                           Value = quantSourceDefinition.QuantSourceWindow.FullFilePath,
                                           Type = "string"
                                       });

            layoutSource.DefinitionProperties.Add(new LayoutProperty()
                                       {
                                           Name = nameof(quantSourceDefinition.QuantSourceWindow.IconBase64),
                                           Value = quantSourceDefinition.QuantSourceWindow.IconBase64,
                                           Type = "string"
                                       });
            layoutSource.DefinitionProperties.Add(new LayoutProperty()
                                       {
                                           Name = nameof(quantSourceDefinition.QuantSourceWindow.PreloadId),
                                           Value = quantSourceDefinition.QuantSourceWindow.PreloadId.ToString(),
                                           Type = "string"
                                       });

            layoutSource.DefinitionProperties.Add(new LayoutProperty()
                                       {
                                           Name = nameof(quantSourceDefinition.QuantSourceWindow.PwIdStr),
                                           Value = quantSourceDefinition.QuantSourceWindow.PwIdStr,
                                           Type = "string"
                                       });
            layoutSource.DefinitionProperties.Add(new LayoutProperty()
                                       {
                                           Name = nameof(quantSourceDefinition.QuantSourceWindow.ScDId),
                                           Value = quantSourceDefinition.QuantSourceWindow.ScDId.ToString(),
                                           Type = "int"
                                       });
            layoutSource.DefinitionProperties.Add(new LayoutProperty()
                                       {
                                           Name = nameof(quantSourceDefinition.QuantSourceWindow.ScId),
                                           Value = quantSourceDefinition.QuantSourceWindow.ScId.ToString(),
                                           Type = "string"
                                       });
            layoutSource.DefinitionProperties.Add(new LayoutProperty()
                                       {
                                           Name = nameof(quantSourceDefinition.QuantSourceWindow.SwIdStr),
                                           Value = quantSourceDefinition.QuantSourceWindow.SwIdStr,
                                           Type = "string"
                                       });
            layoutSource.DefinitionProperties.Add(new LayoutProperty()
                                       {
                                           Name = nameof(quantSourceDefinition.QuantSourceWindow.Title),
                                           Value = quantSourceDefinition.QuantSourceWindow.Title,
                                           Type = "string"
                                       });
        }

        /// <summary>
        /// Static NLog logger named after this class, used to record URI failures while adding
        /// transient sources.
        /// </summary>
        static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
    }
}
