/*
 * Asset pairing a favourite definition id with window XML text.
 */
using System;

namespace Shared.Data.Models.Assets {
    public class FavouriteData : AssetBase {
        public Guid FavouriteDefinitionId { get; set; }

        public string WindowXml { get; set; }
    }
}
