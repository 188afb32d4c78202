using System;

namespace Client.Domain.Asset
{
    /// <summary>
    /// Basic implementation of <see cref="IFavouriteDefinition"/>.
    /// </summary>
    public class FavouriteDefinition : IFavouriteDefinition
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }
}
