/*
 * Child source of an RGB capture input, built on ChildSourceDefinition<RgbSourceDefinition>.
 * Almost every RGB member reads or writes straight through ParentSourceDefinition. Setting
 * StreamUri, IsStreaming, AutoReconnect or the remote connection on a child therefore changes the
 * parent, and every child reading that parent sees the change. Its own state is only a crop
 * rectangle and an original source size, and assigning either marks the definition for reload.
 */
namespace Server.Domain.Models.Sources.Definitions
{
    using System;
    using System.Drawing;

    using NativeAPIs.RGBEasy.Interfaces;

    using Server.Domain.Models.Defaults.DefaultModel;
    using Server.Domain.Models.Sources.Definitions.Interfaces;

    public class RgbChildSourceDefinition : ChildSourceDefinition<RgbSourceDefinition>, ICroppedSourceDefinition, IRgbSourceDefinition
    {
        /// <summary>
        /// These two backing fields are the only state this class keeps apart from its parent.
        /// </summary>
        private Rectangle crop;

        private Size originalSourceSize;

        /// <summary>
        /// Each constructor gives the child its own RgbSourceDefaults(false) rather than the
        /// parent's defaults object.
        /// </summary>
        public RgbChildSourceDefinition(RgbSourceDefinition parentSourceDefinition, Guid childSourceId, string name, Guid wallId) :
            base(parentSourceDefinition, childSourceId, name, wallId)
        {
            Defaults = new RgbSourceDefaults(false);
        }

        public RgbChildSourceDefinition(Guid parentSourceDefinitionId, Guid childSourceId, string name, Guid wallId) :
            base(parentSourceDefinitionId, childSourceId, name, wallId)
        {
            Defaults = new RgbSourceDefaults(false);
        }

        /// <summary>
        /// Returns the same value as the parent's Identity. EqualsIdentity also compares the
        /// parent's provider name, so it can tell a child from its parent only by MediaLocation,
        /// that is, by whether WallId is Guid.Empty.
        /// </summary>
        public override string Identity
        {
            get
            {
                return InputNumber.ToString();
            }
        }

        public override bool IsDeletable
        {
            get
            {
                return true;
            }
        }

        public override bool IsCroppable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// OSD and border support follow the parent, which reports true for both.
        /// </summary>
        public override bool SupportsOsd
        {
            get
            {
                return ParentSourceDefinition.SupportsOsd;
            }
        }

        public override bool SupportsColouredBorders
        {
            get
            {
                return ParentSourceDefinition.SupportsColouredBorders;
            }
        }

        public bool IsActive
        {
            get
            {
                return ParentSourceDefinition.IsActive;
            }
        }

        public string StreamUri
        {
            get
            {
                return ParentSourceDefinition.StreamUri;
            }

            set
            {
                ParentSourceDefinition.StreamUri = value;
            }
        }

        public bool IsStreaming
        {
            get
            {
                return ParentSourceDefinition.IsStreaming;
            }

            set
            {
                ParentSourceDefinition.IsStreaming = value;
            }
        }

        public bool AutoReconnect
        {
            get
            {
                return ParentSourceDefinition.AutoReconnect;
            }

            set
            {
                ParentSourceDefinition.AutoReconnect = value;
            }
        }

        public string RemoteConnectionAddress
        {
            get
            {
                return ParentSourceDefinition.RemoteConnectionAddress;
            }

            set
            {
                ParentSourceDefinition.RemoteConnectionAddress = value;
            }
        }

        public ushort RemoteConnectionPort
        {
            get
            {
                return ParentSourceDefinition.RemoteConnectionPort;
            }

            set
            {
                ParentSourceDefinition.RemoteConnectionPort = value;
            }
        }

        public override string ProviderName
        {
            get
            {
                return ParentSourceDefinition.ProviderName;
            }
        }

        public Rectangle Crop
        {
            get
            {
                return this.crop;
            }

            // Any assignment, even of an equal rectangle, sets RequiresReload, and only
            // ClearRequiresReload lowers it again.
            set
            {
                this.crop = value;
                this.RequiresReload = true;
            }
        }

        public Size OriginalSourceSize
        {
            get
            {
                return this.originalSourceSize;
            }

            set
            {
                this.originalSourceSize = value;
                this.RequiresReload = true;
            }
        }

        public IRgbInput RgbInput
        {
            get
            {
                return ParentSourceDefinition.RgbInput;
            }
        }

        public int InputNumber
        {
            get
            {
                return ParentSourceDefinition.InputNumber;
            }
        }

        /// <summary>
        /// Accepts only another RgbChildSourceDefinition and throws ArgumentException otherwise; a
        /// null argument fails with NullReferenceException while the message is built. Crop and
        /// OriginalSourceSize are copied through their setters, so RequiresReload ends up true, and
        /// then the base implementation runs.
        /// </summary>
        public override void UpdateFromExisting(ISourceDefinition existingSourceDefinition)
        {
            var rgbSourceDefinition = existingSourceDefinition as RgbChildSourceDefinition;
            if (rgbSourceDefinition == null)
            {
                throw new ArgumentException(
                    $"UpdateFromExisting called with invalid type ({existingSourceDefinition.GetType()})",
                    "existingSourceDefinition");
            }

            this.Crop = rgbSourceDefinition.Crop;
            this.OriginalSourceSize = rgbSourceDefinition.OriginalSourceSize;
            base.UpdateFromExisting(existingSourceDefinition);
        }
    }
}
