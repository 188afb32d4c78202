/*
 * Asynchronous start and stop operations for the Web API service.
 */
using System.Threading.Tasks;

namespace Server.WebAPI
{
    public interface IWebApiControlService
    {
        Task StartAsync();
        Task StopAsync();
    }
}
