/*
 * Base for source definitions addressed by a URI. Identity is the absolute form of Uri, and
 * assigning Uri or OnDemandUri marks the definition for reload.
 */
namespace Server.Domain.Models.Sources.Definitions
{
    using System;

    using Server.Domain.Models.Sources.Definitions.Interfaces;

    public abstract class UriBasedSourceDefinitionBase : SourceDefinitionBase
    {
        Uri uri;

        Uri onDemandUri;

        protected UriBasedSourceDefinitionBase() { }

        protected UriBasedSourceDefinitionBase(Guid sourceId, string name, Guid wallId)
            : base(sourceId, name, wallId)
        {
            this.IsReadOnly = false;
        }

        /// <summary>
        /// Throws NullReferenceException while Uri is null, and EqualsIdentity and UrmIdentity read
        /// this too.
        /// </summary>
        public override string Identity
        {
            get
            {
                return Uri.AbsoluteUri;
            }
        } 

        public Uri Uri
        {
            get
            {
                return this.uri;
            }

            set
            {
                this.uri = value;
                this.RequiresReload = true;
            }
        }

        public Uri OnDemandUri
        {
            get
            {
                return this.onDemandUri;
            }

            set
            {
                this.onDemandUri = value;
                this.RequiresReload = true;
            }
        }

        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Throws ArgumentException unless the argument derives from this class. Uri is copied
        /// through its setter, so RequiresReload ends up true; OnDemandUri and IsReadOnly are left
        /// as they are.
        /// </summary>
        public override void UpdateFromExisting(ISourceDefinition existingSourceDefinition)
        {
            var uriBasedSourceDefinitionBase = existingSourceDefinition as UriBasedSourceDefinitionBase;
            if (uriBasedSourceDefinitionBase == null)
            {
                throw new ArgumentException(
                    $"UpdateFromExisting called with invalid type ({existingSourceDefinition.GetType()})",
                    "existingSourceDefinition");
            }

            this.Uri = uriBasedSourceDefinitionBase.Uri;
            base.UpdateFromExisting(existingSourceDefinition);
        }
    }
}
