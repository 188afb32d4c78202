using System;

namespace Client.Domain.Asset
{
    /// <summary>
    /// Definition for a Client Asset Favourite.
    /// </summary>
    public interface IFavouriteDefinition
    {
        Guid Id { get; set; }
        string Name { get; set; }
    }
}
