/*
 * Describes a favourite: its ids, name, owning wall, derived media location and the layout window
 * it stores.
 */
using System;

namespace Server.Domain.Models.Asset
{
    using Enums;

    using Layouts;

    public interface IFavouriteDefinition
    {
        string Id { get; set; }

        Guid DefinitionId { get; set; }

        string Name { get; set; }

        Guid WallId { get; set; }

        MediaLocation MediaLocation { get; }

        LayoutWindow Window { get; set; }
    }
}
