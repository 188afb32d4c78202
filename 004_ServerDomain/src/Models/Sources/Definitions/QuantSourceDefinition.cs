/*
 * Describes a window captured through the QuantProvider, built around an IQuantSourceWindow that
 * supplies its identity, desktop name, icon and title. The definition starts as transient and can
 * be buffered and deleted but not cropped. Refreshing it from an existing definition throws,
 * because this provider has no global sources.
 */
namespace Server.Domain.Models.Sources.Definitions
{
    using System;
    using Defaults.DefaultModel;
    using Enums;

    public class QuantSourceDefinition : SourceDefinitionBase, IQuantSourceDefinition
    {
        public const string Provider = "QuantProvider";

        public QuantSourceDefinition(Guid sourceId, string name, Guid wallId, IQuantSourceWindow quantSourceWindow) : base(sourceId, name, wallId)
        {
            Lifetime = SourceDefinitionLifetime.Transient;
            QuantSourceWindow = quantSourceWindow;
            Defaults = new SourceDefaultBase();
        }

        /// <summary>
        /// Identity and the three window properties read through to the window object on every
        /// access, so QuantSourceWindow must not be null.
        /// </summary>
        public override string Identity => QuantSourceWindow.PwIdStr;

        public override bool IsDeletable => true;

        public override bool IsCroppable => false;

        public override bool CanBuffer => true;

        public override string ProviderName => Provider;

        public string DesktopName => QuantSourceWindow.DesktopName;

        public string WindowIconBase64 => QuantSourceWindow.IconBase64;

        public string WindowTitle => QuantSourceWindow.Title;

        public IQuantSourceWindow QuantSourceWindow { get; }

        public override void UpdateFromExisting(ISourceDefinition existingSourceDefinition)
        {
            throw new NotImplementedException("QuantSourceDefinition does not support UpdateFromExisting since QuantProvider does not support global sources");
        }
    }
}
