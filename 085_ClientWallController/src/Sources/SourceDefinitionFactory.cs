/*
 * Converts a server SourceDefinitionDto into a client SourceDefinition.
 * CreateSpecificSourceDefinition first chooses the subclass and fills its type-specific fields,
 * and crop data takes precedence over the declared type. CreateFromDto then copies the shared
 * fields and resolves the parent through the given repository. It also translates the location tag
 * and the ordinary tags. A parent is linked only if it is already in the repository, so a parent
 * converted later than its child stays unlinked.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using Client.Core.Repositories;
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.Domain.Sources;
using Client.Domain.Sources.Interfaces;
using Client.ServiceReference.Translators;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController.Helpers;
using Client.WallController.Sources.Interfaces;
using Core.Utility;
using MediaLocation = Client.Domain.Enums.MediaLocation;

namespace Client.WallController.Sources
{
    public class SourceDefinitionFactory : ISourceDefinitionFactory
    {
        private readonly ITagDtoTranslator tagDtoTranslator;

        public SourceDefinitionFactory(ITagDtoTranslator tagDtoTranslator)
        {
            this.tagDtoTranslator = tagDtoTranslator;
        }

        /// <summary>
        /// A null DTO throws through the guard; the repository is used only when a parent id is
        /// present, and the wall only for the RGB licence flags.
        /// </summary>
        public SourceDefinition CreateFromDto(ISourceDefinitionRepository sourceDefinitionRepository, SourceDefinitionDto sourceDefinitionDto, IWall wall)
        {
            ValueGuard.ThrowIfNull(sourceDefinitionDto, nameof(sourceDefinitionDto));

            var sourceDefinition = CreateSpecificSourceDefinition(sourceDefinitionDto, wall);

            sourceDefinition.Name = sourceDefinitionDto.Name;
            sourceDefinition.SourceDefinitionId = sourceDefinitionDto.SourceDefinitionId;
            // IsGlobal true gives GlobalShared, false gives LocalToServer.
            sourceDefinition.SourceMediaLocation = sourceDefinitionDto.IsGlobal ? MediaLocation.GlobalShared : MediaLocation.LocalToServer;
            sourceDefinition.SourceDefinitionType = sourceDefinitionDto.SourceDefinitionType;
            sourceDefinition.IsCroppable = sourceDefinitionDto.IsCroppable;
            sourceDefinition.IsDeletable = sourceDefinitionDto.IsDeletable;
            sourceDefinition.Lifetime = sourceDefinitionDto.SourceDefinitionLifetime;
            sourceDefinition.Identity = sourceDefinitionDto.Identity;
            sourceDefinition.SupportsOsd = sourceDefinitionDto.SupportsOsd;
            sourceDefinition.SupportsColouredBorders = sourceDefinitionDto.SupportsColouredBorders;
            sourceDefinition.CanBuffer = sourceDefinitionDto.CanBuffer;

            // An empty parent id means no parent, and ParentSource is left unset.
            if (!GuidUtility.IsEmpty(sourceDefinitionDto.ParentSourceDefinitionId))
            {
                sourceDefinition.ParentSource = sourceDefinitionRepository.GetSourceDefinitionById(sourceDefinitionDto.ParentSourceDefinitionId);
                // A parent missing from the repository leaves ParentSource null and only breaks
                // into an attached debugger; no exception is thrown.
                if ((sourceDefinition.ParentSource == null) && System.Diagnostics.Debugger.IsAttached) { System.Diagnostics.Debugger.Break(); }
            }

            // The location tag is translated with the second argument true and ordinary tags with
            // false; a null location tag stays null.
            sourceDefinition.LocationTag = sourceDefinitionDto.LocationTag != null ? tagDtoTranslator.TranslateTagDtoToTag(sourceDefinitionDto.LocationTag, true) : null;

            // Tags must be non-null, because Select throws ArgumentNullException on null; Cast
            // throws InvalidCastException if a translated item is not an ITag.
            sourceDefinition.Tags = new ObservableCollection<ITag>(sourceDefinitionDto.Tags.Select(t => tagDtoTranslator.TranslateTagDtoToTag(t, false)).Cast<ITag>().ToList());

            return sourceDefinition;
        }

        private SourceDefinition CreateSpecificSourceDefinition(SourceDefinitionDto sourceDefinitionDto, IWall wall)
        {
            // Crop data wins: a DTO carrying CropSourceDefinition becomes a CropSourceDefinition
            // whatever its SourceDefinitionType, with only the rectangle and original size set
            // here.
            if (sourceDefinitionDto.CropSourceDefinition != null)
            {
                return new CropSourceDefinition
                {
                    CropRectangle = new Rectangle(sourceDefinitionDto.CropSourceDefinition.CropRectangle.X, sourceDefinitionDto.CropSourceDefinition.CropRectangle.Y, sourceDefinitionDto.CropSourceDefinition.CropRectangle.Width, sourceDefinitionDto.CropSourceDefinition.CropRectangle.Height),
                    OriginalSourceSize = new Size(sourceDefinitionDto.CropSourceDefinition.OriginalSourceSize.Width, sourceDefinitionDto.CropSourceDefinition.OriginalSourceSize.Height),
                };
            }

            switch (sourceDefinitionDto.SourceDefinitionType)
            {
                case SourceDefinitionType.ApplicationSourceDefinition:
                    return new ApplicationSourceDefinition
                    {
                        ApplicationIconBase64 = sourceDefinitionDto.ApplicationSourceDefinition.ApplicationIconBase64,
                        IsOpen = sourceDefinitionDto.ApplicationSourceDefinition.IsOpen
                    };

                case SourceDefinitionType.RgbSourceDefinition:
                    // The licence flags come from the wall, so wall must be non-null for RGB
                    // sources even though the other types ignore it.
                    var rgbSourceDefinition = new RgbSourceDefinition(wall.LicenseTypeIsBasic, wall.LicenseTypeIsPro)
                    {
                        InputNumber = sourceDefinitionDto.RgbSourceDefinition.Input,
                        IsStreaming = sourceDefinitionDto.RgbSourceDefinition.IsStreaming,
                        StreamUri = sourceDefinitionDto.RgbSourceDefinition.StreamUri
                    };

                    // Called after the initializer, so the stream input, flag and URI are already
                    // set when the active state is applied.
                    rgbSourceDefinition.SetIsActive(sourceDefinitionDto.RgbSourceDefinition.IsActive);

                    // Remote connection info is optional for RGB sources; without it the address
                    // and port keep their defaults.
                    if (sourceDefinitionDto.RemoteConnectionInfo != null)
                    {
                        rgbSourceDefinition.RemoteConnectionAddress = sourceDefinitionDto.RemoteConnectionInfo.RemoteConnectionAddress;
                        // Convert.ToUInt16 throws OverflowException for a port outside 0 to 65535.
                        rgbSourceDefinition.RemoteConnectionPort = Convert.ToUInt16(sourceDefinitionDto.RemoteConnectionInfo.RemoteConnectionPort);   
                    }
                                        
                    return rgbSourceDefinition;

                // The remote connection type produces a VncSourceDefinition and dereferences
                // RemoteConnectionInfo without a null check.
                case SourceDefinitionType.RemoteConnectionSourceDefinition:
                    return new VncSourceDefinition
                    {
                        RemoteConnectionAddress = sourceDefinitionDto.RemoteConnectionInfo.RemoteConnectionAddress,
                        RemoteConnectionPort = Convert.ToUInt16(sourceDefinitionDto.RemoteConnectionInfo.RemoteConnectionPort)
                    };

                case SourceDefinitionType.QuantSourceDefinition:
                    return new QuantSourceDefinition
                    {
                        DesktopName = sourceDefinitionDto.QuantSourceDefinition.DesktopName,
                        IsPinned = sourceDefinitionDto.QuantSourceDefinition.IsPinned,
                        WindowIconBase64 = sourceDefinitionDto.QuantSourceDefinition.WindowIconBase64,
                        WindowTitle = sourceDefinitionDto.QuantSourceDefinition.WindowTitle
                    };

                // Any other type becomes a plain SourceDefinition that carries only the shared
                // fields set in CreateFromDto.
                default:
                    return new SourceDefinition();
                   
            }
        }
    }
}
