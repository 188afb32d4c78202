/*
 * Lists the reasons a web API request can be rejected, and a Description attribute gives each
 * member its readable text. No member has an explicit value, so each one takes its place in
 * declaration order: CannotDeleteReadOnlySourceDefinition is 0 and LayoutCouldNotBeOpened is 63.
 * ToString returns the member name, not this text. The text has to be read by reflection from the
 * attribute on the member's field.
 */
using System.ComponentModel;

namespace Server.WebAPI.Interface.Models.Enums
{
    /// <summary>
    /// Values follow declaration order, so the numeric form of a reason shifts when a member is
    /// inserted or removed above it. For example, SET_TEMPLATE_FAILED_LARGER_THAN_WALL_ROWS is 57,
    /// and one new member before it would make it 58. Adding members at the end keeps existing
    /// values stable. default(InvalidRequestReason) is 0, which reads as
    /// CannotDeleteReadOnlySourceDefinition, so an unset field looks like a real reason.
    /// </summary>
    public enum InvalidRequestReason
    {
        [Description("Cannot delete a read-only source definition")]
        CannotDeleteReadOnlySourceDefinition,

        /// <summary>
        /// The Permanent lifetime in this text matches the Permanent member of
        /// SourceDefinitionLifetime. CannotImportPermanentLifetimeBannerDefinition states the same
        /// rule for banner definitions.
        /// </summary>
        [Description("This source definition has a lifetime of Permanent therefore cannot be imported")]
        CannotImportPermanentLifetimeSourceDefinition,

        [Description("Display region does not exist")]
        DisplayRegionDoesNotExist,

        [Description("Layout does not exist")]
        LayoutDoesNotExist,

        [Description("Save not possible for local layouts")]
        LocalLayoutCannotBeSaved,

        [Description("Parent source definition does not exist")]
        ParentSourceDefinitionDoesNotExist,

        /// <summary>
        /// There are two separate codes here: this one for when the SignalRConnectionId header is
        /// absent, and the next for when the header is present but its value is not found.
        /// </summary>
        [Description("SignalRConnectionId header required")]
        SignalRConnectionIdHeaderRequired,

        [Description("SignalRConnectionId not found")]
        SignalRConnectionIdNotFound,

        [Description("Source definition does not exist")]
        SourceDefinitionDoesNotExist,

        [Description("Source failed to open")]
        SourceFailedToOpen,

        [Description("Source instance does not exist")]
        SourceInstanceDoesNotExist,

        [Description("Missing source-specific details")]
        SourceSpecificDetailsMissing,

        [Description("Template cell width is less than the minimum")]
        TemplateCellWidthLessThanMinimum,

        [Description("Template cell height is less than the minimum")]
        TemplateCellHeightLessThanMinimum,

        [Description("Template does not exist")]
        TemplateDoesNotExist,

        [Description("Template already exist")]
        TemplateAlreadyExist,

        [Description("The source already exists")]
        SourceAlreadyExists,

        [Description("A source with the chosen address already exists")]
        SourceAddressAlreadyExists,

        [Description("The list of cropping areas can't be empty")]
        ListOfCropsIsEmpty,

        [Description("Operation not supported by driver type.")]
        DriverNotSupported,

        [Description("Failed to add OSD.")]
        OsdAddError,

        [Description("One or more of the layout sources failed to open.")]
        LayoutSourceFailed,

        [Description("Command is not supported by the license.")]
        CommandUnsupported,

        [Description("Cropping is not supported by the license.")]
        CroppingUnsupported,

        [Description("The source does not support the seek operation.")]
        SeekNotSupported,

        [Description("Failed to add coloured border.")]
        BorderAddError,

        [Description("Coloured Border not supported for source.")]
        BorderNotSupported,

        [Description("Operation can not be applied to window template's parent region.")]
        OperationCanNotBeAppliedToParent,

        [Description("Resize failed due to window dimensions being too small.")]
        ResizedMinSize,

        /// <summary>
        /// Unlike ResizedMinSize, this code covers a frame whose thickness, not the window size,
        /// would push content below the minimum window dimension.
        /// </summary>
        [Description("Frame apply failed as thickness will cause content to resize below minimum window dimension.")]
        FrameThicknessError,

        [Description("Failed to apply audio setting update.")]
        AudioRequestError,

        [Description("Failed to add banner.")]
        BannerAddError,

        [Description("Banner not found.")]
        BannerNotFound,

        [Description("Layout file is opening, operation not allowed at this time.")]
        LayoutOpening,
        
        [Description("Error reading banner RSS URL.")]
        BannerRssUrlError,

        /// <summary>
        /// One code covers two conditions, an id already in use or an id out of range, so the code
        /// alone does not tell which one applied.
        /// </summary>
        [Description("The window id either already exists or is out of range.")]
        InvalidWindowId,
        
        [Description("Failed to get the stream URI, check that the stream is enabled and currently streaming.")]
        EmptyStreamUriError,

        [Description("This is not a valid Rgb source.")]
        NotRgbSourceError,

        [Description("Failed to update default layout.")]
        DefaultLayoutError,

        [Description("The height of the Banner being opened is too small for the font size defined.")]
        BannerOverrideHeightToSmall,

        /// <summary>
        /// The 6 to 450pt range exists in this enum only as description text. Nothing here ties it
        /// to the limit actually enforced, so the text has to be changed by hand if that limit
        /// changes.
        /// </summary>
        [Description("The change in the height of the Banner will cause displayed banner's Font size to scale out of range (6 - 450pt).")]
        BannerFontSizeOutOfRange,

        [Description("Failed to switch banner.")]
        BannerSwitchError,

        [Description("The property value is not within the allowed range")]
        InvalidSourcePropertyRange,

        [Description("The property is not supported on the Rgb source")]
        InvalidSourceProperty,

        [Description("Favourite with that name already exists.")]
        FavouriteNameAlreadyExists,

        [Description("Favourite not found.")]
        FavouriteNotFound,

        [Description("Could not find selected window.")]
        WindowNotFound,

        [Description("Failed to create favourite, unable to save as global favourite because the window contains local sources.")]
        FavouriteCreateInvalidLocationOption,

        [Description("One or more of the favourite sources failed to open.")]
        FavouriteSourceFailed,

        [Description("Favourite failed to open at saved location as there are no desktop template cells available. Please close a window or remove the template before trying again.")]
        FavouriteDesktopTemplateToSmallForWindowCount,

        [Description("Could not update the streaming status.")]
        FailedToUpdateStreamingStatus,

        [Description("This banner definition has a lifetime of Permanent therefore cannot be imported")]
        CannotImportPermanentLifetimeBannerDefinition,

        /// <summary>
        /// This is a general message, unlike the specific reasons around it.
        /// </summary>
        [Description("Invalid request.")]
        InvalidRequest,

        [Description("Operation not supported by the license.")]
        OperationNotSupportedByLicense,

        [Description("Failed to add the source.")]
        FailedToAddSource,

        [Description("Only available for an application source.")]
        OnlyAvailableForApplicationSource,

        [Description("No properties provided.")]
        NoPropertiesProvided,

        /// <summary>
        /// Rows and columns have separate codes, and a value holds one member, so a template too
        /// large in both directions is reported through only one of them.
        /// </summary>
        [Description("Set template failed, the template has more rows than the wall.")]
        SET_TEMPLATE_FAILED_LARGER_THAN_WALL_ROWS,

        [Description("Set template failed, the template has more columns than the wall.")]
        SET_TEMPLATE_FAILED_LARGER_THAN_WALL_COLUMNS,

        [Description("No banner matched the switch.")]
        SwitchMatchFailure,

        [Description("The banner action failed.")]
        BannerActionFailure,

        /// <summary>
        /// Border refusals come in three scopes: BorderNotSupported for a source, this one for the
        /// default source, and the next one for a region.
        /// </summary>
        [Description("Coloured border not supported for the default source.")]
        ColourBorderDefaultSource,

        [Description("Coloured border operation not supported on a region.")]
        ColourBorderV401RegionalOperation,

        [Description("The layout could not be opened.")]
        LayoutCouldNotBeOpened
    }
}
