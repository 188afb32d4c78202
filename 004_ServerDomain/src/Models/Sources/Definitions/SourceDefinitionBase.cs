/*
 * Common base for source definitions. It keeps write-once identity values and defines equality and
 * hashing by SourceDefinitionId alone. It exposes delegates, set from outside, for creating
 * instances and reading carousel defaults. Subclasses raise RequiresReload, and callers lower it
 * with ClearRequiresReload. The overrides of UpdateFromExisting in this document copy their own
 * fields and then call the base version.
 */
namespace Server.Domain.Models.Sources.Definitions
{
    using System;
    using System.Collections.Generic;

    using Server.Domain.Enums;
    using Server.Domain.Models.Defaults.Interface;
    using Server.Domain.Models.Sources.Definitions.Interfaces;
    using Server.Domain.Models.Windows;

    public abstract class SourceDefinitionBase : ISourceDefinition
    {
        /// <summary>
        /// Guid.Empty means unset, and this value alone drives Equals and GetHashCode.
        /// </summary>
        Guid sourceId;

        private string id;
        
        private Guid wallId;

        /// <summary>
        /// Leaves SourceDefinitionId and WallId at Guid.Empty, so each can be assigned once later.
        /// </summary>
        protected SourceDefinitionBase()
        {
            this.Lifetime = SourceDefinitionLifetime.Permanent;
            this.Tags = new List<ITag>();
        }

        protected SourceDefinitionBase(Guid sourceId, string name, Guid wallId)
        {
            this.SourceDefinitionId = sourceId;
            this.Lifetime = SourceDefinitionLifetime.Permanent;
            this.Name = name;
            Tags = new List<ITag>();
            WallId = wallId;
        }

        public abstract bool IsDeletable { get; }

        public string Id
        {
            get => this.id;

            // Allowed while the stored value is null or empty, so assigning null or "" does not
            // use up the one write; once a non-empty value is stored, any further set throws
            // InvalidOperationException.
            set
            {
                if (!string.IsNullOrEmpty(this.id))
                {
                    throw new InvalidOperationException("Cannot set Id twice");
                }

                this.id = value;
            }
        }

        public Guid SourceDefinitionId
        {
            get
            {
                return this.sourceId;
            }

            // A definition built with a real id throws on any later set; one built with Guid.Empty
            // accepts one non-empty value.
            set
            {
                if (this.sourceId != default(Guid))
                {
                    throw new InvalidOperationException("Cannot set SourceId twice");
                }

                this.sourceId = value;
            }
        }

        public Func<IOpenSourceParams, IDisplayRegion, bool, System.Threading.Tasks.Task<ISourceInstance>> GetNewInstanceAsync
        {
            get;
            set;
        }

        public Func<TimeSpan> GetDefaultCarouselDuration { get; set; }

        public Func<TimeSpan> GetDefaultCarouselBuffer { get; set; }

        public SourceDefinitionLifetime Lifetime { get; set; }

        public abstract bool IsCroppable { get; }

        public abstract string ProviderName { get; }

        public virtual bool SupportsOsd
        {
            get
            {
                return false;
            }
        }

        public virtual bool SupportsColouredBorders
        {
            get
            {
                return false;
            }
        }

        public virtual bool CanBuffer 
        {
            get
            {
                return false;
            }
        }

        public string Name { get; set; }

        public bool RequiresReload { get; protected set; }

        /// <summary>
        /// For example, WallId Guid.Empty, as RgbSourceDefinition passes, gives GlobalShared, and
        /// any other wall gives LocalToServer.
        /// </summary>
        public MediaLocation MediaLocation
        {
            get
            {
                return this.WallId == Guid.Empty ? MediaLocation.GlobalShared : MediaLocation.LocalToServer;
            }
        }

        public List<ITag> Tags { get; set; }

        public ITag LocationTag { get; set; }

        public Guid WallId
        {
            get
            {
                return this.wallId;
            }

            // The same write-once rule means MediaLocation can change only once, from GlobalShared
            // to LocalToServer.
            set
            {
                if (this.wallId != default(Guid))
                {
                    throw new InvalidOperationException("Cannot set WallId twice");
                }

                this.wallId = value;
            }
        }

        public abstract string Identity { get; }

        public virtual string UrmIdentity
        {
            get
            {
                return this.Identity;
            }
        }

        public Func<Guid> GetSnapshot { get; set; }

        public ISourceDefaults Defaults { get; set; }

        /// <summary>
        /// Goes through object.Equals(left, right), so two nulls are equal, one null is not, and
        /// otherwise the source ids are compared.
        /// </summary>
        public static bool operator ==(SourceDefinitionBase left, SourceDefinitionBase right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(SourceDefinitionBase left, SourceDefinitionBase right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Null or a non-SourceDefinitionBase gives false; otherwise different subclasses with the
        /// same id are equal, as are two definitions whose ids are still Guid.Empty.
        /// </summary>
        public override bool Equals(object other)
        {
            var otherSourceDefinition = other as SourceDefinitionBase;
            if (otherSourceDefinition == null)
            {
                return false;
            }

            return this.Equals(otherSourceDefinition);
        }

        /// <summary>
        /// The hash changes when SourceDefinitionId goes from Guid.Empty to its real value, so set
        /// it before using the definition as a dictionary or set key.
        /// </summary>
        public override int GetHashCode()
        {
            return this.sourceId.GetHashCode();
        }

        public void ClearRequiresReload()
        {
            this.RequiresReload = false;
        }

        /// <summary>
        /// Tags is copied as a reference, so both definitions then share one list.
        /// </summary>
        public virtual void UpdateFromExisting(ISourceDefinition existingSourceDefinition)
        {
            this.Name = existingSourceDefinition.Name;
            this.Tags = existingSourceDefinition.Tags;
            this.LocationTag = existingSourceDefinition.LocationTag;
        }

        /// <summary>
        /// Ignores source id; for example, two web definitions for the same URI, both with WallId
        /// Guid.Empty, match even with different SourceDefinitionIds.
        /// </summary>
        public virtual bool EqualsIdentity(ISourceDefinition sourceDefinition)
        {
            return this.ProviderName == sourceDefinition.ProviderName && this.Identity == sourceDefinition.Identity &&
                   this.MediaLocation == sourceDefinition.MediaLocation;
        }

        private bool Equals(SourceDefinitionBase other)
        {
            return this.sourceId.Equals(other.sourceId);
        }
    }
}
