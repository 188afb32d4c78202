/*
 * Two options: power the displays on at startup and power them off at shutdown.
 */
namespace Client.Domain.Models
{
    public class DisplayControlSettings
    {
        public bool PowerOnAtStartup { get; set; }

        public bool PowerOffAtShutdown { get; set; }
    }
}
