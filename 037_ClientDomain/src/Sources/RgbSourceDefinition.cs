/*
 * Models a video input source whose active state is pushed in from outside through SetIsActive and
 * whose streaming and remote-connection abilities depend on flags fixed at construction. Remote
 * connection counts as configured only while the input is active and both an address and a
 * non-zero port are set. Streaming needs a stream URI, the pro flag and an active input. Setters
 * announce derived properties by name so bindings on IsActive and IsRemoteConnectionConfigured
 * refresh when their inputs change.
 */
using System;
using Client.Domain.Sources.Interfaces;
using Core.Utility;

namespace Client.Domain.Sources
{
    /// <summary>
    /// An RGB source definition
    /// </summary>
    /// <seealso cref="SourceDefinition" />
    public class RgbSourceDefinition : SourceDefinition, IRgbSourceDefinition
    {
        /// <summary>
        /// Set once in the constructor; IsStreamingLicensed can never become true when it is false.
        /// </summary>
        private readonly bool isProLicense;
        /// <summary>
        /// Starts false, so a new input reports itself inactive, and therefore not
        /// remote-configured or streaming-supported, until SetIsActive(true) is called.
        /// </summary>
        private bool isActive;
        private bool isStreaming;
        private string hostAddress;
        private ushort port;
        private string streamUri;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RgbSourceDefinition"/> class.
        /// </summary>
        /// <param name="isBasic">if set to <c>true</c> [is basic].</param>
        /// <param name="isPro">if set to <c>true</c> [is pro].</param>
        public RgbSourceDefinition(bool isBasic, bool isPro)
        {
            // The override is a get-only auto-property, so the constructor is the only place it
            // can be set; an instance built with isBasic true never supports remote connection.
            IsRemoteConnectionSupported = !isBasic;
            isProLicense = isPro;
        }
        
        /// <inheritdoc />
        public override bool IsActive => isActive;

        /// <summary>
        /// Gets a value indicating whether this instance is streaming.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is streaming; otherwise, <c>false</c>.
        /// </value>
        public bool IsStreaming
        {
            get => isStreaming;
            set
            {
                if (value == isStreaming)
                {
                    return;
                }

                isStreaming = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is streaming supported.
        /// </summary>
        public bool IsStreamingSupported => IsStreamingLicensed && IsActive;

        /// <summary>
        /// Determines whether the stream is licensed.
        /// </summary>
        public bool IsStreamingLicensed => !ValueGuard.IsNullOrEmpty(StreamUri) && isProLicense;

        /// <summary>
        /// Gets or sets the input number.
        /// </summary>
        public int InputNumber { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance's remote connection is supported.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance's remote connection is supported; otherwise, <c>false</c>.
        /// </value>
        public override bool IsRemoteConnectionSupported { get; }

        /// <summary>
        /// Gets a value indicating whether this instance's remote connection is configured.
        /// </summary>
        public override bool IsRemoteConnectionConfigured =>
            !ValueGuard.IsNullOrEmpty(RemoteConnectionAddress) && RemoteConnectionPort != 0 && isActive;

        /// <summary>
        /// Gets or sets the remote connection host address.
        /// </summary>
        public string RemoteConnectionAddress
        {
            get => hostAddress;
            set
            {
                // No equality check: every assignment raises PropertyChanged for
                // IsRemoteConnectionConfigured, but none under this property's own name.
                hostAddress = value;
                OnPropertyChanged(nameof(IsRemoteConnectionConfigured));
            }
        }

        /// <summary>
        /// Gets or sets the remote connection host port.
        /// </summary>
        public ushort RemoteConnectionPort
        {
            get => port;
            set
            {
                // A port of 0 makes IsRemoteConnectionConfigured false; an active input with an
                // address and port 5900 is configured, but with port 0 it is not.
                port = value;
                OnPropertyChanged(nameof(IsRemoteConnectionConfigured));
            }
        }

        /// <summary>
        /// Gets or sets the stream URI.
        /// </summary>
        public string StreamUri
        {
            get => streamUri;
            set
            {
                if (streamUri == value)
                {
                    return;
                }

                streamUri = value;
                // The event names StreamUri only; IsStreamingLicensed and IsStreamingSupported,
                // which read it, get no separate notification.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Sets whether the source is active or not.
        /// </summary>
        /// <param name="value">A Boolean that defines whether the source is active or not</param>
        public void SetIsActive(bool value)
        {
            if (value == isActive)
            {
                return;
            }

            isActive = value;

            // IsActive overrides a get-only base property, so this method is the way to change it;
            // the flag and the remote-configured and streaming-supported values that read it are announced.
            OnPropertyChanged(nameof(IsActive));
            OnPropertyChanged(nameof(IsRemoteConnectionConfigured));
            OnPropertyChanged(nameof(IsStreamingSupported));
        }
    }
}
