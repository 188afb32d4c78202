/*
 * Declares asynchronous adding of a favourite definition and deletion by Guid; the list getter
 * returns a List directly rather than a Task.
 */
using Server.Domain.Models.Asset;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Favourite
{
  public interface IFavouriteDefinitionOperations
  {
    Task AddFavouriteDefinitionAsync(IFavouriteDefinition favouriteDefinition);

    Task DeleteFavouriteDefinitionAsync(Guid definitionId);

    List<IFavouriteDefinition> GetFavouriteDefinitionAsync();
  }
}
