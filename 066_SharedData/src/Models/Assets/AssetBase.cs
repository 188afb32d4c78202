/*
 * Common fields for stored assets: id, name, optional wall id and update time.
 */
using System;

namespace Shared.Data.Models.Assets {
    public class AssetBase {
        public string Id { get; set; }

        public string Name { get; set; }

        public Guid? WallId { get; set; }

        public DateTime LastUpdated { get; set; }
    }
}
