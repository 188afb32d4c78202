/*
 * URI-based source with child sources, credentials, transport protocol, encryption mode and key,
 * and optional jitter, caching and on-demand URI.
 */
using Shared.Data.Enums;
using System.Collections.Generic;

namespace Shared.Data.Models.Sources
{
    public class SqxSource : UriBasedSourceBase
    {
        public List<SqxChildSource> ChildSources { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public NetworkTransportProtocol TransportProtocol { get; set; }
        public AesEncryptionMode EncryptionMode { get; set; }
        public string EncryptionKey { get; set; }
        /// <summary>
        /// Nullable, so an unset value stays distinct from 0.
        /// </summary>
        public int? Jitter { get; set; }
        public int? Caching { get; set; }
        public System.Uri OnDemandUri { get; set; }
    }
}
