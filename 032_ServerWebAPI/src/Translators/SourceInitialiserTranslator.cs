/*
 * Turns web requests for new or updated sources into domain initialiser objects. The general
 * FromDto switches on the requested source type and builds one of four initialisers from that
 * type's details block. It then applies the shared name, media location and delete-on-last-close
 * settings. The two crop overloads build crop creation and update objects from rectangle and size
 * data.
 */
namespace Server.WebAPI.Translators;

using System;

using Domain.Models.Sources;
using Domain.Models.Sources.SourceInitialisers;

using Interface.Models.Enums;
using Interface.Models.Requests;

using Provider.Utility.Interfaces;

/// <inheritdoc cref="ISourceInitialiserTranslator"/>
public class SourceInitialiserTranslator : ISourceInitialiserTranslator
{
    private readonly IProviderRepository providerRepository;

    /// <summary>
    ///     Initialise a new instance of the <see cref="SourceInitialiserTranslator"/> class.
    /// </summary>
    /// <param name="providerRepository">
    ///     The <see cref="IProviderRepository"/> used to determine available providers.
    /// </param>
    public SourceInitialiserTranslator(IProviderRepository providerRepository)
    {
        this.providerRepository = providerRepository;
    }

    /// <inheritdoc/>
    public ISourceInitialiser FromDto(AddNewSourceDefinitionRequest request)
    {
        // Every non-throwing branch below assigns this, so the shared settings after the switch
        // always have an object to write to.
        ISourceInitialiser sourceInstanceInitialiser = null;

        // Only the details block matching NewSourceType is read. That block must be present or
        // member access throws, while the others may be null.
        switch (request.NewSourceType)
        {
            case NewSourceType.Application:
                sourceInstanceInitialiser = new ApplicationSourceInitialiser
                {
                    CommandLineArguments = request.NewApplicationSourceDetails.CommandLineArguments,
                    WindowFileIconBase64 = request.NewApplicationSourceDetails.WindowFileIconBase64,
                    FilePath = request.NewApplicationSourceDetails.FilePath,
                    WindowTitle = request.NewApplicationSourceDetails.WindowTitle
                };
                break;

            // The request's HostName becomes the VNC host address; no port is taken from the
            // request.
            case NewSourceType.RemoteConnection:
                sourceInstanceInitialiser = new VncSourceInitialiser
                {
                    HostAddress = request.NewRemoteConnectionSourceDetails.HostName,
                    Password = request.NewRemoteConnectionSourceDetails.Password
                };
                break;

            // Stream sources are always given TCP unicast transport regardless of the request. The
            // stream address becomes the initialiser's SiteAddress.
            case NewSourceType.Stream:
                sourceInstanceInitialiser = new SqxSourceInitialiser
                {
                    Password = request.NewStreamSourceDetails.Password,
                    SiteAddress = request.NewStreamSourceDetails.StreamAddress,
                    OnDemandAddress = request.NewStreamSourceDetails.OnDemandAddress,
                    Username = request.NewStreamSourceDetails.Username,
                    TransportProtocol = Domain.Enums.NetworkTransportProtocol.TcpUnicast,
                    IsReadOnly = request.NewStreamSourceDetails.IsReadOnly
                };

                break;

            case NewSourceType.Web:
                sourceInstanceInitialiser = new WebSourceInitialiser
                {
                    SiteAddress = request.NewWebSourceDetails.SiteAddress,
                    IsReadOnly = request.NewWebSourceDetails.IsReadOnly
                };
                break;
            default:
                // Any NewSourceType without a case, including enum members added later, throws
                // rather than returning a half-built initialiser.
                throw new ArgumentOutOfRangeException(nameof(request.NewSourceType));
        }

        // Shared settings are applied only after the type-specific object exists. IsGlobal true
        // maps to GlobalShared and false to LocalToServer.
        sourceInstanceInitialiser.Name = request.SourceDefinitionName;
        sourceInstanceInitialiser.SourceMediaLocation =
            request.IsGlobal ? Domain.Enums.MediaLocation.GlobalShared : Domain.Enums.MediaLocation.LocalToServer;
        sourceInstanceInitialiser.DeleteOnLastWindowClose = request.DeleteOnLastWindowClose;

        return sourceInstanceInitialiser;
    }

    /// <inheritdoc/>
    public ICropSourceInitialiser FromDto(AddNewCropSourceDefinitionRequest request)
    {
        // Crop area values pass straight into a Rectangle. The parent size is cast to int, which
        // truncates toward zero, so 1919.7 becomes 1919. No media location or delete-on-close
        // value is set for crops.
        return new CropSourceInitialiser
        {
            CropRectangle = new System.Drawing.Rectangle(
                request.CropArea.X,
                request.CropArea.Y,
                request.CropArea.Width,
                request.CropArea.Height),
            Name = request.SourceDefinitionName,
            ParentSourceDefinitionId = request.ParentSourceDefinitionId,
            ParentSourceSize = new System.Drawing.Size(
                (int)request.ParentSourceSize.Width,
                (int)request.ParentSourceSize.Height),
        };
    }

    /// <inheritdoc/>
    public IUpdateCropSourceDefinition FromDto(UpdateCropSourceDefinitionRequest request, Guid sourceDefinitionId)
    {
        // The target id comes from the caller rather than the request body. The original size
        // truncates the same way as in the creation overload.
        return new UpdateCropSourceDefinition
        {
            CropRectangle = new System.Drawing.Rectangle(
                request.CropArea.X,
                request.CropArea.Y,
                request.CropArea.Width,
                request.CropArea.Height),
            SourceDefinitionId = sourceDefinitionId,
            OriginalSourceSize = new System.Drawing.Size(
                (int)request.OriginalSourceSize.Width,
                (int)request.OriginalSourceSize.Height)
        };
    }
}
