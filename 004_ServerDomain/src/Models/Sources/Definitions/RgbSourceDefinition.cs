/*
 * Top-level RGB capture input definition. It passes Guid.Empty as the wall, so MediaLocation is
 * GlobalShared and WallId can still be set once later. Identity is the input number. Child
 * definitions forward most of their RGB settings to this object. Its properties are plain
 * auto-properties, so none of them sets RequiresReload.
 */
namespace Server.Domain.Models.Sources.Definitions
{
    using System;
    using System.Collections.Generic;

    using NativeAPIs.RGBEasy.Interfaces;

    using Server.Domain.Models.Defaults.DefaultModel;
    using Server.Domain.Models.Sources.Definitions.Interfaces;

    public sealed class RgbSourceDefinition : SourceDefinitionBase, IRgbSourceDefinition
    {
        public const string Provider = "RgbProvider";

        public RgbSourceDefinition(Guid sourceId, string name) : base(sourceId, name, Guid.Empty)
        {
            // The child list starts empty rather than null.
            ChildSourceDefinitions = new List<RgbChildSourceDefinition>();
            Defaults = new RgbSourceDefaults(false);
        }

        /// <summary>
        /// For example, InputNumber 3 gives "3"; RgbChildSourceDefinition returns the same value.
        /// </summary>
        public override string Identity
        {
            get 
            {
                return InputNumber.ToString();
            }
        }

        public override string ProviderName
        {
            get
            {
                return Provider;
            }
        }

        public IRgbInput RgbInput { get; set; }

        public override bool IsDeletable
        {
            get
            {
                return false;
            }
        }

        public override bool IsCroppable
        {
            get
            {
                return true;
            }
        }

        public override bool SupportsOsd
        {
            get
            {
                return true;
            }
        }

        public override bool SupportsColouredBorders
        {
            get
            {
                return true;
            }
        }

        public int InputNumber { get; set; }

        public bool IsActive { get; set; }

        public bool IsStreaming { get; set; }

        public string CardType { get; set; }

        public ulong[] Identifier { get; set; }

        public byte IdentifierIndex { get; set; }

        public byte Slot { get; set; }

        public byte SlotIndex { get; set; }

        public byte Chassis { get; set; }

        public string RemoteConnectionAddress { get; set; }

        public ushort RemoteConnectionPort { get; set; }

        public string StreamUri { get; set; }

        public bool AutoReconnect { get; set; }

        public List<RgbChildSourceDefinition> ChildSourceDefinitions { get; set; }

        /// <summary>
        /// Throws ArgumentException for any other type. It copies the remote connection, streaming
        /// state, StreamUri and the Defaults reference (shared, not cloned), then the base copies
        /// Name, Tags and LocationTag. InputNumber, IsActive, AutoReconnect, the card and slot
        /// fields, RgbInput and the child list keep their current values.
        /// </summary>
        public override void UpdateFromExisting(ISourceDefinition existingSourceDefinition)
        {
            var rgbSourceDefinition = existingSourceDefinition as RgbSourceDefinition;
            if (rgbSourceDefinition == null)
            {
                throw new ArgumentException(
                    $"UpdateFromExisting called with invalid type ({existingSourceDefinition.GetType()})",
                    "existingSourceDefinition");
            }

            this.RemoteConnectionAddress = rgbSourceDefinition.RemoteConnectionAddress;
            this.RemoteConnectionPort = rgbSourceDefinition.RemoteConnectionPort;
            this.IsStreaming = rgbSourceDefinition.IsStreaming;
            this.StreamUri = rgbSourceDefinition.StreamUri;
            this.Defaults = rgbSourceDefinition.Defaults;
            base.UpdateFromExisting(existingSourceDefinition);
        }
    }
}
