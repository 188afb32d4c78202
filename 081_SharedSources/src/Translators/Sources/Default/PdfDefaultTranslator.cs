/*
 * Translates PDF source defaults between the DefaultTypesDb-keyed model and the DefaultTypes-keyed
 * model, one property at a time. It carries seven properties: page number, zoom factor, both
 * scroll offsets and line spacing as integers, show-permanently as a boolean, and the view mode as
 * a PdfViewMode enum. The inherited FrameColourTranslator helpers add the frame colour. The two
 * methods mirror each other key for key, so a property added to one needs a matching key and
 * property type in the other.
 */
using Server.Domain.Enums;
using Server.Domain.Models.Defaults.DefaultModel;
using Server.Domain.Models.Defaults.Enum;
using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Defaults.PropertyModel;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Data.Models.Sources.Defaults;
using Shared.Data.Models.Sources.Defaults.Enum;
using Shared.Data.Models.Sources.Defaults.Interface;
using Shared.Data.Models.Sources.Defaults.PropertyModel;
using Shared.Sources.Translators.Sources.Default.CommonTranslator;


namespace Shared.Sources.Translators.Sources.Default
{
    /// <summary>
    ///     Translator for Pdf source defaults analysis.
    /// </summary>
    public class PdfDefaultTranslator : FrameColourTranslator, IPdfDefaultTranslator
    {
        /// <inheritdoc cref="IPdfDefaultTranslator.CreateSourceDefaults(PdfSource)" />
        public ISourceDefaults CreateSourceDefaults(PdfSource source)
        {
            // Starts from an unfilled PdfSourceDefaults, which is returned unchanged when the
            // source carries no defaults.
            var sourceDefaults = new PdfSourceDefaults(false);

            if (source.Defaults == null)
            {
                return sourceDefaults;
            }

            // Each block reads one stored entry and copies its DefaultValue into a new
            // IntPropertyDefault under the matching DefaultTypes key. A key whose stored entry is
            // null is skipped, which leaves whatever the constructor put there. The direct cast
            // throws if the entry holds another property type. Example: a stored ZoomFactor with
            // DefaultValue 150 becomes IntPropertyDefault(150) under DefaultTypes.ZoomFactor.
            var pageNumberDb = (IntPropertyDefaultDb) source.Defaults.Defaults[DefaultTypesDb.PageNumber];
            if (pageNumberDb != null)
            {
                sourceDefaults.Defaults[DefaultTypes.PageNumber] =
                    new IntPropertyDefault(pageNumberDb.DefaultValue);
            }

            var zoomFactorDb = (IntPropertyDefaultDb) source.Defaults.Defaults[DefaultTypesDb.ZoomFactor];
            if (zoomFactorDb != null)
            {
                sourceDefaults.Defaults[DefaultTypes.ZoomFactor] =
                    new IntPropertyDefault(zoomFactorDb.DefaultValue);
            }

            var scrollOffsetXDb = (IntPropertyDefaultDb) source.Defaults.Defaults[DefaultTypesDb.ScrollOffsetX];
            if (scrollOffsetXDb != null)
            {
                sourceDefaults.Defaults[DefaultTypes.ScrollOffsetX] =
                    new IntPropertyDefault(scrollOffsetXDb.DefaultValue);
            }

            var scrollOffsetYDb = (IntPropertyDefaultDb) source.Defaults.Defaults[DefaultTypesDb.ScrollOffsetY];
            if (scrollOffsetYDb != null)
            {
                sourceDefaults.Defaults[DefaultTypes.ScrollOffsetY] =
                    new IntPropertyDefault(scrollOffsetYDb.DefaultValue);
            }

            var lineSpacingDb = (IntPropertyDefaultDb) source.Defaults.Defaults[DefaultTypesDb.Linespacing];
            if (lineSpacingDb != null)
            {
                sourceDefaults.Defaults[DefaultTypes.Linespacing] =
                    new IntPropertyDefault(lineSpacingDb.DefaultValue);
            }

            // Same pattern as the integer entries, but for a boolean property.
            var showPermanentlyDb =
                (BoolPropertyDefaultDb) source.Defaults.Defaults[DefaultTypesDb.ShowPermanently];
            if (showPermanentlyDb != null)
            {
                sourceDefaults.Defaults[DefaultTypes.ShowPermanently] =
                    new BoolPropertyDefault(showPermanentlyDb.DefaultValue);
            }

            // Casts the stored enum value to PdfViewMode before wrapping it, so the domain entry
            // carries the PDF-specific enum type.
            var viewMode = (EnumPropertyDefaultDb) source.Defaults.Defaults[DefaultTypesDb.ViewMode];
            if (viewMode != null)
            {
                sourceDefaults.Defaults[DefaultTypes.ViewMode] =
                    new EnumPropertyDefault((PdfViewMode) viewMode.DefaultValue);
            }

            SetFrameColour(source, sourceDefaults);

            return sourceDefaults;
        }

        /// <inheritdoc cref="IPdfDefaultTranslator.CreateSourceDefaultsDb(PdfSourceDefinition)" />
        public ISourceDefaultsDb CreateSourceDefaultsDb(PdfSourceDefinition source)
        {
            // Unlike the reverse direction, this adds all seven keys to the result and gives a key
            // a null value where the definition has no entry for it.
            var sourceDefaults = new SourceDefaultsDb();

            // Each entry is cast directly, so a property of the wrong type throws, and a null
            // entry is written as null rather than left out. Example: IntPropertyDefault(3) for
            // PageNumber becomes IntPropertyDefaultDb(3) under DefaultTypesDb.PageNumber.
            var pageNumberDefault = (IntPropertyDefault) source.Defaults.Defaults[DefaultTypes.PageNumber];
            sourceDefaults.Defaults.Add(DefaultTypesDb.PageNumber,
                pageNumberDefault != null ? new IntPropertyDefaultDb(pageNumberDefault.DefaultValue) : null);

            var zoomFactorDefault = (IntPropertyDefault) source.Defaults.Defaults[DefaultTypes.ZoomFactor];
            sourceDefaults.Defaults.Add(DefaultTypesDb.ZoomFactor,
                zoomFactorDefault != null ? new IntPropertyDefaultDb(zoomFactorDefault.DefaultValue) : null);

            var scrollOffsetXDefault = (IntPropertyDefault) source.Defaults.Defaults[DefaultTypes.ScrollOffsetX];
            sourceDefaults.Defaults.Add(DefaultTypesDb.ScrollOffsetX,
                scrollOffsetXDefault != null ? new IntPropertyDefaultDb(scrollOffsetXDefault.DefaultValue) : null);

            var scrollOffsetYDefault = (IntPropertyDefault) source.Defaults.Defaults[DefaultTypes.ScrollOffsetY];
            sourceDefaults.Defaults.Add(DefaultTypesDb.ScrollOffsetY,
                scrollOffsetYDefault != null ? new IntPropertyDefaultDb(scrollOffsetYDefault.DefaultValue) : null);

            var lineSpacingDefault = (IntPropertyDefault) source.Defaults.Defaults[DefaultTypes.Linespacing];
            sourceDefaults.Defaults.Add(DefaultTypesDb.Linespacing,
                lineSpacingDefault != null ? new IntPropertyDefaultDb(lineSpacingDefault.DefaultValue) : null);

            var showPermanentlyDefault = (BoolPropertyDefault) source.Defaults.Defaults[DefaultTypes.ShowPermanently];
            sourceDefaults.Defaults.Add(DefaultTypesDb.ShowPermanently,
                showPermanentlyDefault != null ? new BoolPropertyDefaultDb(showPermanentlyDefault.DefaultValue) : null);

            // The view mode is cast back to PdfViewMode, the same enum type that
            // CreateSourceDefaults casts it to when reading it again.
            var viewModeDefault = (EnumPropertyDefault) source.Defaults.Defaults[DefaultTypes.ViewMode];
            sourceDefaults.Defaults.Add(DefaultTypesDb.ViewMode,
                viewModeDefault != null ? new EnumPropertyDefaultDb((PdfViewMode) viewModeDefault.DefaultValue) : null);

            SetFrameColourDb(source, sourceDefaults);

            return sourceDefaults;
        }
    }
}
