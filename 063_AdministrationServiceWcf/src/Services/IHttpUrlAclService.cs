/*
 * Contract for adding or removing an HTTP URL reservation for one port.
 */
namespace Administration.Service.Wcf.Services
{
    public interface IHttpUrlAclService
    {
        void AddUrlAcl(ushort port);

        void DeleteUrlAcl(ushort port);
    }
}
