/*
 * Describes an SQX stream addressed by a Uri, with credentials, transport protocol, AES settings,
 * an optional on-demand address and the cropped children made from it. Every connection setter
 * marks the definition for reload. FullUri and FullOnDemandUri combine the stored addresses with
 * URL-encoded credentials. A file path can stand in for the address: setting Filepath rewrites Uri
 * to a file URI and makes the definition read-only, and file-based definitions are not deletable.
 */
namespace Server.Domain.Models.Sources.Definitions
{
    using System;
    using System.Web;
    using Core.Utility;
    using Defaults.DefaultModel;
    using Enums;
    using Shared.Data.Enums;
    using NetworkTransportProtocol = Server.Domain.Enums.NetworkTransportProtocol;
    using SystemInterface.IO;
    using SystemWrapper.IO;

    public class SqxSourceDefinition : UriBasedSourceDefinitionBase, ISqxSourceDefinition
    {
        /// <summary>
        /// Both constructors create the empty child list and SqxSourceDefaults. The list property
        /// is get-only and is assigned only here, so the same list is kept for the object's
        /// lifetime.
        /// </summary>
        public SqxSourceDefinition()
        {
            ChildSourceDefinitions = new System.Collections.Generic.List<SqxChildSourceDefinition>();
            Defaults = new SqxSourceDefaults();
        }

        public SqxSourceDefinition(Guid sourceId, string name, Guid wallId) : base(sourceId, name, wallId)
        {
            ChildSourceDefinitions = new System.Collections.Generic.List<SqxChildSourceDefinition>();
            Defaults = new SqxSourceDefaults();
        }

        public const string Provider = "SqxProvider";
        /// <summary>
        /// Fixed initialization vector, returned unchanged by InitializationVector for every
        /// instance.
        /// </summary>
        private const string InitializationVectorValue = "61:62:63:64:65:66:67:68:69:6A:6B:6C:6D:6E:6F:70";
        private string username;
        private string password;
        private NetworkTransportProtocol transportProtocol;
        private AesEncryptionMode encryptionMode;
        private string encryptionKey;
        private IFileInfo filepath;

        public override string Identity => Uri.AbsoluteUri;

        /// <summary>
        /// URM identity uses FullUri, so unlike Identity it includes any username and password.
        /// </summary>
        public override string UrmIdentity => FullUri.AbsoluteUri;

        /// <summary>
        /// Not deletable only when Uri is a file URI. A null Uri yields null != true, so such a
        /// definition counts as deletable.
        /// </summary>
        public override bool IsDeletable => Uri?.IsFile != true;

        /// <summary>
        /// Case-insensitive prefix test on the absolute Uri text; Uri must not be null.
        /// </summary>
        public bool IsRtsp => Uri.AbsoluteUri.ToLower().StartsWith("rtsp://");

        public override bool IsCroppable => true;

        public override bool SupportsOsd => true;

        public override bool SupportsColouredBorders => true;
        
        public override bool CanBuffer => true;

        public override string ProviderName => Provider;

        public string Username
        {
            get => username;
            set
            {
                username = value;
                RequiresReload = true;
            }
        }

        public string Password
        {
            get => password;
            set
            {
                password = value;
                RequiresReload = true;
            }
        }

        /// <summary>
        /// Returns Uri unchanged when there is no username or the address is a file URI. Otherwise
        /// both username and password are URL-encoded with HttpUtility before UriBuilder places
        /// them in the user-info part. For example, a username of 'a b' becomes 'a+b', and an '@'
        /// in the password becomes '%40'.
        /// </summary>
        public Uri FullUri
        {
            get
            {
                if (ValueGuard.IsNullOrEmpty(Username) || Uri.AbsoluteUri.ToLower().StartsWith("file"))
                {
                    return Uri;
                }

                return new UriBuilder(Uri)
                {
                    Password = !ValueGuard.IsNullOrEmpty(Username)
                                   ? HttpUtility.UrlEncode(Password)
                                   : string.Empty,
                    UserName = HttpUtility.UrlEncode(Username) ?? string.Empty
                }.Uri;
            }
        }

        /// <summary>
        /// Applies the same rule as FullUri to OnDemandUri, with one extra first step: a null or
        /// blank on-demand address gives null instead of an exception.
        /// </summary>
        public Uri FullOnDemandUri
        {
            get
            {
                if (string.IsNullOrWhiteSpace(OnDemandUri?.ToString()))
                {
                    return null;
                }

                if (ValueGuard.IsNullOrEmpty(Username) || OnDemandUri.AbsoluteUri.ToLower().StartsWith("file"))
                {
                    return OnDemandUri;
                }

                return new UriBuilder(OnDemandUri)
                {
                    Password = !ValueGuard.IsNullOrEmpty(Username)
                                   ? HttpUtility.UrlEncode(Password)
                                   : string.Empty,
                    UserName = HttpUtility.UrlEncode(Username) ?? string.Empty
                }.Uri;
            }
        }

        public System.Collections.Generic.List<SqxChildSourceDefinition> ChildSourceDefinitions { get; }

        public IFileInfo Filepath
        {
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

                filepath = value;
                Uri = Filepath != null ? new Uri("file:///" + filepath.FullName) : null;
                IsReadOnly = true;
            }
        }

        public NetworkTransportProtocol TransportProtocol
        {
            get => transportProtocol;
            set
            {
                transportProtocol = value;
                RequiresReload = true;
            }
        }

        public AesEncryptionMode EncryptionMode
        {
            get => encryptionMode;
            set
            {
                encryptionMode = value;
                RequiresReload = true;
            }
        }

        public string EncryptionKey
        {
            get => encryptionKey;
            set
            {
                encryptionKey = value;
                RequiresReload = true;
            }
        }

        public string InitializationVector => InitializationVectorValue;

        /// <summary>
        /// Adds an exact, case-sensitive comparison of Password and Username to the base identity
        /// test. When the other definition is not an ISqxSourceDefinition, both values are compared
        /// with null.
        /// </summary>
        public override bool EqualsIdentity(ISourceDefinition sourceDefinition)
        {
            var sqxSource = sourceDefinition as ISqxSourceDefinition;

            return base.EqualsIdentity(sourceDefinition) &&
                   Password == sqxSource?.Password &&
                   Username == sqxSource?.Username;
        }

        /// <summary>
        /// Copies connection settings, OnDemandUri and Defaults from another SqxSourceDefinition
        /// before the shared base update. The first five setters each flag RequiresReload, and
        /// ChildSourceDefinitions is left untouched.
        /// </summary>
        public override void UpdateFromExisting(ISourceDefinition existingSourceDefinition)
        {
            if (!(existingSourceDefinition is SqxSourceDefinition sqxSource))
            {
                throw new ArgumentException($"UpdateFromExisting called with invalid type ({existingSourceDefinition.GetType()})", nameof(existingSourceDefinition));
            }

            Username = sqxSource.Username;
            Password = sqxSource.Password;
            TransportProtocol = sqxSource.TransportProtocol;
            EncryptionMode = sqxSource.EncryptionMode;
            EncryptionKey = sqxSource.EncryptionKey;
            OnDemandUri = sqxSource.OnDemandUri;
            Defaults = sqxSource.Defaults;

            base.UpdateFromExisting(existingSourceDefinition);
        }
    }
}
