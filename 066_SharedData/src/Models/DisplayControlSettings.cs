/*
 * Three flags: display control support, and power on at startup and off at shutdown.
 */
namespace Shared.Data.Models {
    public class DisplayControlSettings {
        public bool DisplayControlSupported { get; set; }
        public bool PowerOnAtStartup { get; set; }
        public bool PowerOffAtShutdown { get; set; }
    }
}
