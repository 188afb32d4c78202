/*
 * Declares one asynchronous call that clears cached data for a URI given as a string.
 */
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Banners
{
  public interface IEtagHttpClientHandler
  {
    Task ClearCacheForUriAsync(string uri);
  }
}
