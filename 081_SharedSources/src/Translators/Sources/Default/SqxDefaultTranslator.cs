/*
 * Translates SQX source defaults between the DefaultTypesDb-keyed and DefaultTypes-keyed models.
 * Besides the inherited aspect ratio, border colour and frame colour handling, it carries two
 * integer properties and two enum properties: sync mode and AES type. The enum properties are read
 * by parsing the text of the stored value. When parsing fails, SampleOrigSize and Iso2047 are the
 * fallbacks. When reading from the Db side, missing enum keys are also written into the source's
 * own dictionary, so the call changes the caller's input.
 */
using System;
using Core.Utility;
using Server.Domain.Models.Defaults.DefaultModel;
using Server.Domain.Models.Defaults.Enum;
using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Defaults.PropertyModel;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Enums;
using Shared.Data.Models.Sources;
using Shared.Data.Models.Sources.Defaults;
using Shared.Data.Models.Sources.Defaults.Enum;
using Shared.Data.Models.Sources.Defaults.Interface;
using Shared.Data.Models.Sources.Defaults.PropertyModel;
using Shared.Sources.Translators.Sources.Default.CommonTranslator;
using NativeAPIs.ManagedSqx.Enums;


namespace Shared.Sources.Translators.Sources.Default
{
    /// <summary>
    ///     Translator for Sqx source defaults analysis.
    /// </summary>
    public class SqxDefaultTranslator : BorderTranslators, ISqxDefaultTranslator
    {
        /// <inheritdoc cref="ISqxDefaultTranslator.CreateSourceDefaults(SqxSource)" />
        public ISourceDefaults CreateSourceDefaults(SqxSource source)
        {
            // When the source carries no defaults, the unfilled SqxSourceDefaults is returned and
            // the source dictionary is left untouched.
            var sourceDefaults = new SqxSourceDefaults(false);

            if (source.Defaults == null)
            {
                return sourceDefaults;
            }

            SetAspectRatio(source, sourceDefaults);

            // Integer entries follow the usual pattern: a null stored entry is skipped, otherwise
            // its value is copied. For example, a FanCorrectionFactor of 12 becomes
            // IntPropertyDefault(12).
            var fanCorrectionFactor =
                (IntPropertyDefaultDb) source.Defaults.Defaults[DefaultTypesDb.FanCorrectionFactor];
            if (fanCorrectionFactor != null)
            {
                sourceDefaults.Defaults[DefaultTypes.FanCorrectionFactor] =
                    new IntPropertyDefault(fanCorrectionFactor.DefaultValue);
            }

            var volumeZoomFactor = (IntPropertyDefaultDb) source.Defaults.Defaults[DefaultTypesDb.VolumeZoomFactor];
            if (volumeZoomFactor != null)
            {
                sourceDefaults.Defaults[DefaultTypes.VolumeZoomFactor] =
                    new IntPropertyDefault(volumeZoomFactor.DefaultValue);
            }

            // Inserts a SampleOrigSize entry into the source's own defaults when the key is
            // absent, so the lookup below finds an entry; this changes the input object.
            if (!source.Defaults.Defaults.ContainsKey(DefaultTypesDb.SqxSyncMode))
            {
                source.Defaults.Defaults.Add(DefaultTypesDb.SqxSyncMode, new EnumPropertyDefaultDb(
                    SqxSyncMode.SampleOrigSize));
            }

            var sqxSyncMode = (EnumPropertyDefaultDb) source.Defaults.Defaults[DefaultTypesDb.SqxSyncMode];
            // Still checked because the key can be present with a null value, in which case no
            // sync mode is set on the result.
            if (sqxSyncMode != null)
            {
                var newValue = SqxSyncMode.SampleOrigSize;
                // Parses the value's text, so either a member name or a numeric string is
                // accepted. On failure, Enum.TryParse leaves default(SqxSyncMode) in the out
                // value, which is why the value is reset to SampleOrigSize. For example, a stored
                // value of another enum type whose name is not a SqxSyncMode member falls back to
                // SampleOrigSize.
                if (!Enum.TryParse(sqxSyncMode.DefaultValue.ToString(), out newValue))
                {
                    newValue = SqxSyncMode.SampleOrigSize;
                }

                sourceDefaults.Defaults[DefaultTypes.SqxSyncMode] =
                    new EnumPropertyDefault(newValue);
            }

            // The AES type gets the same treatment, with Iso2047 as both the inserted entry and
            // the parse fallback.
            if (!source.Defaults.Defaults.ContainsKey(DefaultTypesDb.AesType))
            {
                source.Defaults.Defaults.Add(DefaultTypesDb.AesType, new EnumPropertyDefaultDb(
                    AesEncryptionMode.Iso2047));
            }

            var aesType = (EnumPropertyDefaultDb) source.Defaults.Defaults[DefaultTypesDb.AesType];
            if (aesType != null)
            {
                var newValue = AesEncryptionMode.Iso2047;
                if (!Enum.TryParse(aesType.DefaultValue.ToString(), out newValue))
                {
                    newValue = AesEncryptionMode.Iso2047;
                }

                sourceDefaults.Defaults[DefaultTypes.AesType] =
                    new EnumPropertyDefault(newValue);
            }

            SetBorderColours(source, sourceDefaults);

            SetFrameColour(source, sourceDefaults);

            return sourceDefaults;
        }

        /// <inheritdoc cref="ISqxDefaultTranslator.CreateSourceDefaultsDb(SqxSourceDefinition)" />
        public ISourceDefaultsDb CreateSourceDefaultsDb(SqxSourceDefinition source)
        {
            var sourceDefaults = new SourceDefaultsDb();

            SetAspectRatioDb(source, sourceDefaults);

            // The as casts yield null for an entry of another type instead of throwing, and such
            // entries are written to the Db model as null.
            var fanCorrectionFactor = source.Defaults.Defaults[DefaultTypes.FanCorrectionFactor] as IntPropertyDefault;
            sourceDefaults.Defaults.Add(DefaultTypesDb.FanCorrectionFactor,
                fanCorrectionFactor != null ? new IntPropertyDefaultDb(fanCorrectionFactor.DefaultValue) : null);

            var volumeZoomFactor = source.Defaults.Defaults[DefaultTypes.VolumeZoomFactor] as IntPropertyDefault;
            sourceDefaults.Defaults.Add(DefaultTypesDb.VolumeZoomFactor, volumeZoomFactor != null
                ? new IntPropertyDefaultDb(volumeZoomFactor.DefaultValue)
                : null);

            var sqxSyncMode = source.Defaults.Defaults[DefaultTypes.SqxSyncMode] as EnumPropertyDefault;
            var sqxSyncModeValue = SqxSyncMode.SampleOrigSize;
            if (!ValueGuard.IsNull(sqxSyncMode))
            {
                // The null-conditional and empty-string fallback turn a null value into an empty
                // string. Parsing that fails, so the result becomes SampleOrigSize.
                if (!Enum.TryParse(sqxSyncMode?.DefaultValue.ToString() ?? string.Empty, out sqxSyncModeValue))
                {
                    sqxSyncModeValue = SqxSyncMode.SampleOrigSize;
                }
            }

            // The parsed value is written only when the domain entry exists; otherwise the key
            // holds null, so this direction creates no fallback entry.
            sourceDefaults.Defaults.Add(DefaultTypesDb.SqxSyncMode, sqxSyncMode != null
                ? new EnumPropertyDefaultDb(sqxSyncModeValue)
                : null);

            var aesType = source.Defaults.Defaults[DefaultTypes.AesType] as EnumPropertyDefault;
            var aesTypeValue = AesEncryptionMode.Iso2047;
            if (!ValueGuard.IsNull(aesType))
            {
                // Mirrors the sync-mode handling, with Iso2047 as the fallback.
                if (!Enum.TryParse(aesType?.DefaultValue.ToString() ?? string.Empty, out aesTypeValue))
                {
                    aesTypeValue = AesEncryptionMode.Iso2047;
                }
            }

            sourceDefaults.Defaults.Add(DefaultTypesDb.AesType, aesType != null
                ? new EnumPropertyDefaultDb(aesTypeValue)
                : null);

            SetBorderColoursDb(source, sourceDefaults);

            SetFrameColourDb(source, sourceDefaults);

            return sourceDefaults;
        }
    }
}
