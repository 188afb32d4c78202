/*
 * Serializable request for a VNC source that takes one host string, optionally with a port, and
 * splits it into the address and port of a new VncSourceDefinition.
 */
namespace Server.Domain.Models.Sources.SourceInitialisers
{
    using System;
    using System.Linq;
    using Enums;
    using Definitions;

    [Serializable]
    public class VncSourceInitialiser : SourceInitialiser, IVncSourceInitialiser
    {
        public override string ProviderName => "DpVncProvider";

        public string HostAddress { get; set; }

        public string Password { get; set; }

        public override ISourceDefinition ToSourceDefinition(Guid wallId)
        {
            var portString = HostAddress.Split(':').Skip(1).Take(1).FirstOrDefault();
            ushort port;
            if (portString != null && ushort.TryParse(portString, out ushort portValue))
            {
                port = portValue;
            }
            else
            {
                port = 5900;
            }

            // The address is everything before the first colon, or the whole string when there is
            // no colon or the string starts with one.
            var colonPosition = HostAddress.IndexOf(':');
            var address = colonPosition > 0 ? HostAddress.Substring(0, colonPosition) : HostAddress;

            var vncSourceDefinition = new VncSourceDefinition(Guid.NewGuid(), Name, wallId)
                                      {
                                          HostAddress = address,
                                          Password = Password,
                                          Port = port,
                                          Lifetime = DeleteOnLastWindowClose
                                                         ? SourceDefinitionLifetime.Transient
                                                         : SourceDefinitionLifetime.Global
                                      };

            return vncSourceDefinition;
        }
    }
}
