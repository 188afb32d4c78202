/*
 * Builds the web DTO for a source definition in two passes. Fields common to every definition are
 * copied first. A switch on the definition's runtime interface then sets the DTO's type tag and
 * fills at most one type-specific sub-object. Tags and the location tag go through the injected
 * tag translator. On-screen display and coloured-border support are further gated on the display
 * driver being WDDM. That check runs once, lazily, through a factory supplied at construction, and
 * its result is then cached.
 */
namespace Server.WebAPI.Translators;

using System;
using System.Linq;

using Domain.Enums;
using Domain.Models.Sources.Definitions;
using Domain.Models.Sources.Definitions.Interfaces;

using Interface.Models;
using Interface.Models.Enums;
using Interface.Models.Primitives;

using Shared.Licensing.Interface;

using SourceDefinitionLifetime = Domain.Enums.SourceDefinitionLifetime;

/// <inheritdoc cref="ISourceDefinitionTranslator" />
public class SourceDefinitionTranslator : ISourceDefinitionTranslator
{
    private readonly ITagTranslator tagTranslator;
    /// <summary>
    /// Computed on first read and reused for every later translation, so a driver change after that
    /// point is not reflected in results.
    /// </summary>
    private readonly Lazy<bool> isWddm;

    /// <summary>
    ///     Initialise a new instance of the <see cref="SourceDefinitionTranslator"/> class.
    ///</summary>
    public SourceDefinitionTranslator(Func<IDisplayDriverCheck> driverCheckFunc, ITagTranslator tagTranslator)
    {
        this.tagTranslator = tagTranslator;
        // Deferring the check means constructing the translator neither resolves nor queries the
        // display driver. Lazy's default mode is thread-safe, so concurrent first translations run
        // the factory only once.
        isWddm = new Lazy<bool>(() =>
        {
            var driverCheck = driverCheckFunc.Invoke();
            return driverCheck.IsWddm;
        });
    }

    /// <inheritdoc />
    public SourceDefinitionDto TranslateSourceDefinitionToSourceDefinitionDto(ISourceDefinition sourceDefinition)
    {
        // Tags must be non-null because Select enumerates it immediately, while LocationTag is
        // optional and maps to null when absent. IsGlobal is true only for GlobalShared. The
        // lifetime is cast by numeric value, so the domain and interface enums must keep matching
        // members and values.
        var dto = new SourceDefinitionDto
        {
            Name = sourceDefinition.Name,
            Identity = sourceDefinition.Identity,
            IsDeletable = sourceDefinition.IsDeletable,
            IsCroppable = sourceDefinition.IsCroppable,
            SupportsOsd = sourceDefinition.SupportsOsd &&
                          isWddm.Value, // Only support OSD if wddm is the display driver.
            SupportsColouredBorders = sourceDefinition.SupportsColouredBorders &&
                                      isWddm.Value, // Same for coloured borders.
            CanBuffer = sourceDefinition.CanBuffer,
            IsGlobal = sourceDefinition.MediaLocation == MediaLocation.GlobalShared,
            SourceDefinitionLifetime = (Interface.Models.Enums.SourceDefinitionLifetime)sourceDefinition.Lifetime,
            LocationTag = sourceDefinition.LocationTag != null
                ? tagTranslator.TranslateTagToTagDto(sourceDefinition.LocationTag)
                : null,
            SourceDefinitionId = sourceDefinition.SourceDefinitionId,
            Tags = sourceDefinition.Tags.Select(t => tagTranslator.TranslateTagToTagDto(t)).ToList()
        };

        // Any child definition gets its parent's id, whatever its type. This is independent of the
        // type switch below.
        if (sourceDefinition is IChildSourceDefinition childSourceDefinition)
        {
            dto.ParentSourceDefinitionId = childSourceDefinition.ParentSourceDefinitionId;
        }

        // Cases are tested top to bottom and the first match wins. A definition implementing both
        // ICroppedSourceDefinition and IRgbSourceDefinition therefore takes the cropped branch, so
        // reordering cases changes the result.
        switch (sourceDefinition)
        {
            // Acc definitions are reported to clients as video sources, with no sub-object.
            case IAccSourceDefinition:
                dto.SourceDefinitionType = SourceDefinitionType.VideoSourceDefinition;
                break;
            case IApplicationSourceDefinition applicationSourceDefinition:
                dto.SourceDefinitionType = SourceDefinitionType.ApplicationSourceDefinition;
                dto.ApplicationSourceDefinition = new ApplicationSourceDefinitionDto
                {
                    ApplicationIconBase64 = applicationSourceDefinition.ApplicationIconBase64,
                    IsOpen = applicationSourceDefinition.IsOpen
                };
                break;
            // Only the RGB and Sqx child classes receive a type tag here. Any other cropped type
            // leaves SourceDefinitionType unset by this method but still gets crop details below.
            case ICroppedSourceDefinition croppedSourceDefinition:
                switch (croppedSourceDefinition)
                {
                    // Unlike the top-level RGB case, a cropped RGB child fills no streaming flag
                    // or stream URI.
                    case RgbChildSourceDefinition rgbChildSourceDefinition:
                        dto.SourceDefinitionType = SourceDefinitionType.RgbSourceDefinition;
                        dto.RgbSourceDefinition = new RgbSourceDefinitionDto
                        {
                            IsActive = rgbChildSourceDefinition.IsActive,
                            Input = rgbChildSourceDefinition.InputNumber
                        };
                        // Remote details are attached only when an address is present; a null or
                        // empty address leaves RemoteConnectionInfo unset.
                        if (!string.IsNullOrEmpty(rgbChildSourceDefinition.RemoteConnectionAddress))
                        {
                            dto.RemoteConnectionInfo = new RemoteConnectionInfoDto()
                            {
                                RemoteConnectionAddress = rgbChildSourceDefinition.RemoteConnectionAddress,
                                RemoteConnectionPort = rgbChildSourceDefinition.RemoteConnectionPort
                            };
                        }

                        break;
                    // Cropped Sqx children report as stream sources. A missing on-demand URI
                    // becomes an empty string rather than null.
                    case SqxChildSourceDefinition sqxChildSourceDefinition:
                        dto.SourceDefinitionType = SourceDefinitionType.StreamSourceDefinition;
                        dto.SqxSourceDefinition = new SqxSourceDefinitionDto()
                        {
                            OnDemandUri = sqxChildSourceDefinition.OnDemandUri?.AbsoluteUri ?? string.Empty
                        };
                        break;
                }

                // This runs after the inner switch, so every cropped definition gets crop details
                // whether or not it matched one of the inner cases.
                dto.CropSourceDefinition = new CropSourceDefinitionDto()
                {
                    CropRectangle = new RectangleDto(croppedSourceDefinition.Crop),
                    OriginalSourceSize = new SizeDto(croppedSourceDefinition.OriginalSourceSize)
                };
                break;
            case IImageSourceDefinition:
                dto.SourceDefinitionType = SourceDefinitionType.ImageSourceDefinition;
                break;
            case IMsWordSourceDefinition:
                dto.SourceDefinitionType = SourceDefinitionType.MsWordSourceDefinition;
                break;
            // IsPinned is derived from the lifetime, so it repeats inside the Quant sub-object
            // what the top-level lifetime field already says.
            case IQuantSourceDefinition quantSourceDefinition:
                dto.SourceDefinitionType = SourceDefinitionType.QuantSourceDefinition;
                dto.QuantSourceDefinition = new QuantSourceDefinitionDto
                {
                    IsPinned = quantSourceDefinition.Lifetime == SourceDefinitionLifetime.Pinned,
                    DesktopName = quantSourceDefinition.DesktopName,
                    WindowIconBase64 = quantSourceDefinition.WindowIconBase64,
                    WindowTitle = quantSourceDefinition.WindowTitle
                };
                break;
            case IPdfSourceDefinition:
                dto.SourceDefinitionType = SourceDefinitionType.PdfSourceDefinition;
                break;
            case IRgbSourceDefinition rgbSourceDefinition:
                dto.SourceDefinitionType = SourceDefinitionType.RgbSourceDefinition;
                dto.RgbSourceDefinition = new RgbSourceDefinitionDto
                {
                    IsActive = rgbSourceDefinition.IsActive,
                    IsStreaming = rgbSourceDefinition.IsStreaming,
                    Input = rgbSourceDefinition.InputNumber,
                    StreamUri = rgbSourceDefinition.StreamUri
                };
                // As with RGB children, remote connection info is set only for a non-empty
                // address.
                if (!string.IsNullOrEmpty(rgbSourceDefinition.RemoteConnectionAddress))
                {
                    dto.RemoteConnectionInfo = new RemoteConnectionInfoDto()
                    {
                        RemoteConnectionAddress = rgbSourceDefinition.RemoteConnectionAddress,
                        RemoteConnectionPort = rgbSourceDefinition.RemoteConnectionPort
                    };
                }
                break;
            case ISqxSourceDefinition sqxSourceDefinition:
                dto.SourceDefinitionType = SourceDefinitionType.StreamSourceDefinition;
                dto.SqxSourceDefinition = new SqxSourceDefinitionDto()
                {
                    OnDemandUri = sqxSourceDefinition.OnDemandUri?.AbsoluteUri ?? string.Empty
                };
                break;
            // VNC hosts reuse the generic remote connection fields, filled without the
            // empty-address check the RGB cases apply.
            case IVncSourceDefinition vncSourceDefinition:
                dto.SourceDefinitionType = SourceDefinitionType.RemoteConnectionSourceDefinition;
                dto.RemoteConnectionInfo = new RemoteConnectionInfoDto()
                {
                    RemoteConnectionAddress = vncSourceDefinition.HostAddress,
                    RemoteConnectionPort = vncSourceDefinition.Port
                };
                break;
            case IWebSourceDefinition:
                dto.SourceDefinitionType = SourceDefinitionType.WebSourceDefinition;
                break;
            // An unrecognised definition type falls back to Generic instead of failing.
            default:
                dto.SourceDefinitionType = SourceDefinitionType.Generic;
                break;
        }

        return dto;
    }
}
