/*
 * Remote connection address plus port; ushort limits the port to 0 to 65535.
 */
namespace Server.WebAPI.Interface.Models
{
    public class RemoteConnectionInfoDto
    {
        public string RemoteConnectionAddress { get; set; }
        public ushort RemoteConnectionPort { get; set; }
    }
}
