using System;

namespace Shared.Data.Models.GlobalConfig {

    /// <summary>
    /// Represents the base for all Moxie global configs (Media/Wall)
    /// </summary>
    public abstract class GlobalConfigBase {

        /// <summary>
        /// Id of config in the database.
        /// </summary>
        public string Id { get; set; }
        public DateTime LastUpdated { get; set; }
    }

}
