/*
 * Translates RGB source defaults between the DefaultTypesDb-keyed and DefaultTypes-keyed models.
 * Both directions follow the same order. First the inherited BorderTranslators helper handles the
 * aspect ratio. Next come three enum properties: rotation angle, interlacing and pixel format.
 * Last, the inherited helpers add the border colours and the frame colour. Each enum value is cast
 * to its concrete enum type in both directions, so both sides keep the same types.
 */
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
using NativeAPIs.Shared.Rgb.Enums;


namespace Shared.Sources.Translators.Sources.Default
{
    /// <summary>
    ///     Translator for Rgb source defaults analysis.
    /// </summary>
    public class RgbDefaultTranslator : BorderTranslators, IRgbDefaultTranslator
    {
        /// <inheritdoc cref="IRgbDefaultTranslator.CreateSourceDefaults(RgbSource)" />
        public ISourceDefaults CreateSourceDefaults(RgbSource source)
        {
            // When the source carries no defaults, the unfilled RgbSourceDefaults is returned as
            // is.
            var sourceDefaults = new RgbSourceDefaults(false);

            if (source.Defaults == null)
            {
                return sourceDefaults;
            }

            SetAspectRatio(source, sourceDefaults);

            // A null stored entry leaves the key untouched, while a non-null one is rewrapped with
            // its value cast to RotationAngle. The direct cast to EnumPropertyDefaultDb throws if
            // the entry holds another property type.
            var rotationAngle = (EnumPropertyDefaultDb) source.Defaults.Defaults[DefaultTypesDb.RotationAngle];
            if (rotationAngle != null)
            {
                sourceDefaults.Defaults[DefaultTypes.RotationAngle] =
                    new EnumPropertyDefault((RotationAngle) rotationAngle.DefaultValue);
            }

            var interlacing = (EnumPropertyDefaultDb) source.Defaults.Defaults[DefaultTypesDb.Interlacing];
            if (interlacing != null)
            {
                sourceDefaults.Defaults[DefaultTypes.Interlacing] =
                    new EnumPropertyDefault((Interlacing) interlacing.DefaultValue);
            }
            
            // Both methods use the RgbPixelFormatUserFacing enum for the pixel format, so this
            // cast and the one in CreateSourceDefaultsDb have to change together.
            var rgbPixelFormat = (EnumPropertyDefaultDb) source.Defaults.Defaults[DefaultTypesDb.RgbPixelFormat];
            if (rgbPixelFormat != null)
            {
                sourceDefaults.Defaults[DefaultTypes.RgbPixelFormat] =
                    new EnumPropertyDefault((RgbPixelFormatUserFacing) rgbPixelFormat.DefaultValue);
            }

            SetBorderColours(source, sourceDefaults);

            SetFrameColour(source, sourceDefaults);

            return sourceDefaults;
        }

        /// <inheritdoc cref="IRgbDefaultTranslator.CreateSourceDefaultsDb(RgbSourceDefinition)" />
        public ISourceDefaultsDb CreateSourceDefaultsDb(RgbSourceDefinition source)
        {
            // Every enum key is added even when the definition has no value for it; in that case
            // the stored entry is null.
            var sourceDefaults = new SourceDefaultsDb();

            SetAspectRatioDb(source, sourceDefaults);

            var rotationAngle = (EnumPropertyDefault) source.Defaults.Defaults[DefaultTypes.RotationAngle];
            sourceDefaults.Defaults.Add(DefaultTypesDb.RotationAngle,
                rotationAngle != null ? new EnumPropertyDefaultDb((RotationAngle) rotationAngle.DefaultValue) : null);

            var interlacing = (EnumPropertyDefault) source.Defaults.Defaults[DefaultTypes.Interlacing];
            sourceDefaults.Defaults.Add(DefaultTypesDb.Interlacing,
                interlacing != null ? new EnumPropertyDefaultDb((Interlacing) interlacing.DefaultValue) : null);

            var rgbPixelFormat = (EnumPropertyDefault) source.Defaults.Defaults[DefaultTypes.RgbPixelFormat];
            sourceDefaults.Defaults.Add(DefaultTypesDb.RgbPixelFormat,
                rgbPixelFormat != null
                    ? new EnumPropertyDefaultDb((RgbPixelFormatUserFacing) rgbPixelFormat.DefaultValue)
                    : null);

            // Border and frame colours are added last, through the inherited helpers, after the
            // three enum keys.
            SetBorderColoursDb(source, sourceDefaults);
            SetFrameColourDb(source, sourceDefaults);

            return sourceDefaults;
        }
    }
}
