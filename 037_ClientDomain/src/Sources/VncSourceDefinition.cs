using Client.Domain.Sources.Interfaces;

namespace Client.Domain.Sources
{
    /// <summary>
    /// A vnc source definition
    /// </summary>
    /// <seealso cref="SourceDefinition" />
    public class VncSourceDefinition : SourceDefinition, IVncSourceDefinition
    {
        /// <summary>
        /// Gets a value indicating whether this instance's remote connection is supported.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance's remote connection is supported; otherwise, <c>false</c>.
        /// </value>
        public override bool IsRemoteConnectionSupported => true;

        /// <summary>
        /// Gets a value indicating whether this instance's remote connection is configured.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance's remote connection is configured; otherwise, <c>false</c>.
        /// </value>
        public override bool IsRemoteConnectionConfigured => true;

        /// <summary>
        /// Gets or sets the remote connection host address.
        /// </summary>
        public string RemoteConnectionAddress { get; set; }

        /// <summary>
        /// Gets or sets the remote connection host port.
        /// </summary>
        public ushort RemoteConnectionPort { get; set; }
    }
}
