/*
 * Describes a cropped region of an SQX stream that lives under a parent SqxSourceDefinition.
 * Connection details are read from the parent, and their setters throw, so they can only be
 * changed on the parent. The child owns just its Crop rectangle, the source size that crop refers
 * to, and its read-only flag; changing either crop value marks it for reload. Most members
 * dereference ParentSourceDefinition, so a child built from a parent id alone needs SetParent
 * before they are used.
 */
namespace Server.Domain.Models.Sources.Definitions
{
    using System;
    using System.Drawing;
    using Defaults.DefaultModel;
    using Enums;
    using Shared.Data.Enums;
    using NetworkTransportProtocol = Server.Domain.Enums.NetworkTransportProtocol;
    using SystemInterface.IO;
    using SystemWrapper.IO;

    public class SqxChildSourceDefinition : ChildSourceDefinition<SqxSourceDefinition>, ICroppedSourceDefinition,
                                            ISqxSourceDefinition
    {
        /// <summary>
        /// originalSourceSize and crop back properties whose setters flag a reload. filepath, when
        /// set, takes precedence over the path derived from the parent's Uri.
        /// </summary>
        private Size originalSourceSize;
        private Rectangle crop;
        private IFileInfo filepath;

        public SqxChildSourceDefinition(SqxSourceDefinition parentSourceDefinition, Guid childSourceId, string name, Guid wallId) :
            base(parentSourceDefinition, childSourceId, name, wallId)
        {
            Defaults = new SqxSourceDefaults();
        }

        public SqxChildSourceDefinition(Guid parentSourceDefinitionId, Guid childSourceId, string name, Guid wallId) :
            base(parentSourceDefinitionId, childSourceId, name, wallId)
        {
            Defaults = new SqxSourceDefaults();
        }

        /// <summary>
        /// Provider, URM identity, OSD and coloured-border support come from the parent. Identity
        /// is the parent's absolute Uri text, which is also the parent's own Identity, so a child
        /// and its parent share one Identity string.
        /// </summary>
        public override string ProviderName => ParentSourceDefinition.ProviderName;

        public override string Identity => Uri.AbsoluteUri;

        public override string UrmIdentity => ParentSourceDefinition.UrmIdentity;

        public override bool IsDeletable => true;

        /// <summary>
        /// Unlike its parent, a child reports itself as not croppable, though it is deletable and
        /// can be buffered.
        /// </summary>
        public override bool IsCroppable => false;

        public override bool CanBuffer => true;

        public override bool SupportsOsd => ParentSourceDefinition.SupportsOsd;

        public override bool SupportsColouredBorders => ParentSourceDefinition.SupportsColouredBorders;

        /// <summary>
        /// Setting the same rectangle again still flags RequiresReload, since the setter does not
        /// compare values.
        /// </summary>
        public Rectangle Crop
        {
            get => crop;
            set
            {
                crop = value;
                RequiresReload = true;
            }
        }

        public Size OriginalSourceSize
        {
            get => originalSourceSize;
            set
            {
                originalSourceSize = value;
                RequiresReload = true;
            }
        }

        /// <summary>
        /// Connection members mirror the parent; each setter throws InvalidOperationException
        /// instead of storing anything.
        /// </summary>
        public Uri Uri
        {
            get => ParentSourceDefinition.Uri;
            set => throw new InvalidOperationException("Cannot set Uri for child SQX source");
        }

        public Uri OnDemandUri
        {
            get => ParentSourceDefinition.OnDemandUri;
            set => throw new InvalidOperationException("Cannot set OnDemandUri for child SQX source");
        }

        public string Username
        {
            get => ParentSourceDefinition.Username;
            set => throw new InvalidOperationException("Cannot set Username for child SQX source");
        }

        public string Password
        {
            get => ParentSourceDefinition.Password;
            set => throw new InvalidOperationException("Cannot set Password for child SQX source");
        }

        public Uri FullUri => ParentSourceDefinition.FullUri;

        public Uri FullOnDemandUri => ParentSourceDefinition.FullOnDemandUri;

        public NetworkTransportProtocol TransportProtocol
        {
            get => ParentSourceDefinition.TransportProtocol;
            set => throw new InvalidOperationException("Cannot set NetworkTransportProtocol for child SQX source");
        }

        public AesEncryptionMode EncryptionMode
        {
            get => ParentSourceDefinition.EncryptionMode;
            set => throw new InvalidOperationException("Cannot set Encryption Mode for child SQX source");
        }

        public string EncryptionKey
        {
            get => ParentSourceDefinition.EncryptionKey;
            set => throw new InvalidOperationException("Cannot set Encryption Key for child SQX source");
        }

        public string InitializationVector => ParentSourceDefinition.InitializationVector;

        public bool IsReadOnly { get; set; }

        public bool IsRtsp => ParentSourceDefinition.IsRtsp;

        public IFileInfo Filepath
        {
            // Returns a directly set path if there is one. Otherwise it wraps the parent Uri's
            // local path in a new FileInfoWrap when that Uri is a file URI, and returns null for a
            // missing or non-file Uri.
            get
            {
                if (filepath != null)
                {
                    return filepath;
                }

                return Uri?.IsFile != true ? null : new FileInfoWrap(Uri.LocalPath);
            }
            set
            {
                if (value == filepath)
                {
                    return;
                }

                Uri = value != null ? new Uri("file:///" + value.FullName) : null;
                filepath = value;
                IsReadOnly = true;
            }
        }

        /// <summary>
        /// Accepts only another SqxChildSourceDefinition. Its Crop and OriginalSourceSize are
        /// copied first, both setting RequiresReload, and then the shared base update runs; the
        /// parent link is left as it is.
        /// </summary>
        public override void UpdateFromExisting(ISourceDefinition existingSourceDefinition)
        {
            if (!(existingSourceDefinition is SqxChildSourceDefinition sqxChildSource))
            {
                throw new ArgumentException($"UpdateFromExisting called with invalid type ({existingSourceDefinition.GetType()})", nameof(existingSourceDefinition));
            }

            Crop = sqxChildSource.Crop;
            OriginalSourceSize = sqxChildSource.OriginalSourceSize;
            
            base.UpdateFromExisting(existingSourceDefinition);
        }
    }
}
