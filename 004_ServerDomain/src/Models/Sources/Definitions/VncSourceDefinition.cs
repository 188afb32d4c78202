/*
 * Describes a VNC connection by host address, port and password for the DpVncProvider. Each of the
 * three setters marks the definition for reload. The identity joins host and port, so two
 * definitions pointing at the same host and port share an identity whatever their passwords.
 */
namespace Server.Domain.Models.Sources.Definitions
{
    using System;
    using Defaults.DefaultModel;

    public class VncSourceDefinition : SourceDefinitionBase, IVncSourceDefinition
    {
        private string hostAddress;
        private ushort port;
        private string password;

        public const string Provider = "DpVncProvider";

        public VncSourceDefinition(Guid sourceId, string name, Guid wallId) : base(sourceId, name, wallId)
        {
            Defaults = new SourceDefaultBase();
        }

        public override string Identity => HostAddress + ":" + Port.ToString();

        public override bool IsDeletable => true;

        public override bool IsCroppable => false;

        public override string ProviderName => Provider;

        public string HostAddress
        {
            get => hostAddress;
            set
            {
                hostAddress = value;
                RequiresReload = true;
            }
        }

        public ushort Port
        {
            get => port;
            set
            {
                port = value;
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
        /// Only another VncSourceDefinition is accepted. Host, port and password are copied, each
        /// raising RequiresReload, before the shared base update runs.
        /// </summary>
        public override void UpdateFromExisting(ISourceDefinition existingSourceDefinition)
        {
            if (!(existingSourceDefinition is VncSourceDefinition vncSource))
            {
                throw new ArgumentException($"UpdateFromExisting called with invalid type ({existingSourceDefinition.GetType()})", nameof(existingSourceDefinition));
            }

            HostAddress = vncSource.HostAddress;
            Port = vncSource.Port;
            Password = vncSource.Password;

            base.UpdateFromExisting(existingSourceDefinition);
        }
    }
}
