/*
 * Stores a saved layout window as a named favourite, serialized as a data contract. As in
 * BannerDefinition, WallId can be set once; an empty WallId makes MediaLocation GlobalShared, and
 * any other makes it LocalToServer.
 */
using System;
using System.Runtime.Serialization;

namespace Server.Domain.Models.Asset
{
    using Enums;

    using Layouts;

    [DataContract(IsReference = true)]
    public class FavouriteDefinition : IFavouriteDefinition
    {
        private Guid wallId;

        [DataMember(Name = "Id")]
        public string Id { get; set; }

        [DataMember(Name = "Uuid")]
        public Guid DefinitionId { get; set; }

        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [DataMember(Name = "Uid")]
        public Guid WallId
        {
            get => this.wallId;
            set
            {
                // A stored non-empty id blocks every later set; assigning the empty Guid first
                // does not lock the field.
                if (this.wallId != default(Guid))
                {
                    throw new InvalidOperationException("Cannot set WallId twice");
                }

                this.wallId = value;
            }
        }

        public MediaLocation MediaLocation => this.WallId == default(Guid) ? MediaLocation.GlobalShared : MediaLocation.LocalToServer;

        [DataMember(Name = "LayoutWindow")]
        public LayoutWindow Window { get; set; }
    }
}
