/*
 * Describes one physical screen's display-control capability and connection. The attached display,
 * if any, decides whether it counts as connected.
 */
using Shared.Data.Enums;

namespace DesktopServer.Domain.Models
{
    public class DisplayControlScreen
    {
        public bool IsDisplayManagementSupported { get; set; }
        public bool IsDisplayMemorySupported { get; set; }
        public bool IsDisplayManagementConfigured { get; set; }
        public string DisplayConnectionString { get; set; }
        public DisplayError DisplayError { get; set; }
        /// <summary>
        /// Derived only from Display, so a screen reports connected exactly when Display has been
        /// assigned a non-null value.
        /// </summary>
        public bool IsDisplayConnected => Display != null;
        public IConnectedDisplay Display { get; set; }
    }
}
