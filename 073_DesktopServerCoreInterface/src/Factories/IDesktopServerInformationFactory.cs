/*
 * Declares a factory whose single Create call returns DesktopServerInformation.
 */
using DesktopServer.Domain.Models;

namespace DesktopServer.Core.Interface.Factories
{
    public interface IDesktopServerInformationFactory
    {
        DesktopServerInformation Create();
    }
}
