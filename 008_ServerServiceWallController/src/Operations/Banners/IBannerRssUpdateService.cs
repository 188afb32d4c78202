/*
 * Declares asynchronous InitialiseAsync and ShutdownAsync calls that take no arguments.
 */
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Banners
{
  public interface IBannerRssUpdateService
  {
    Task InitialiseAsync();

    Task ShutdownAsync();
  }
}
