/*
 * Guards that throw to block a command under the condition each name gives.
 */
namespace Server.WebAPI.Controllers
{
    public interface IControllerHelper
    {
        void ThrowIfXddm(string operationType);
        void ThrowIfBasic(string command);
        void ThrowIfNotPro(string command);
        void ThrowIfLayoutOpening();
    }
}
