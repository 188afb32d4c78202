/*
 * Declares building an IFavouriteDefinition from a request synchronously, and opening or switching
 * a favourite window asynchronously, each from its own request type.
 */
using Server.Domain.Models.Asset;
using Server.WebAPI.Interface.Models.Asset;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Favourite
{
  public interface IFavouriteWindowOperations
  {
    IFavouriteDefinition CreateFavouriteDefinition(NewFavouriteDefinitionRequest request);

    Task OpenFavouriteWindow(NewFavouriteRequest request);

    Task SwitchFavouriteWindowAsync(SwitchFavouriteRequest request);
  }
}
