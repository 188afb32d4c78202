using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Server.Domain.Models.Layouts.Legacy.Dependencies.Interfaces;

namespace Server.Domain.Models.Layouts.Legacy.Dependencies
{
    /// <summary>
    /// Represents a single template of the surface
    /// </summary>
    [DataContract(Name = "Template", Namespace = "http://schemas.datacontract.org/2004/07/Shared.Infrastructure.Templates")]
    [KnownType(typeof(DisplayRegionLegacy))]
    public class TemplateBlueprintLegacy
    {
        /// <summary>
        /// Gets or sets the total rows.
        /// </summary>
        [DataMember]
        public int TotalRows { get; set; }

        /// <summary>
        /// Gets or sets the total columns.
        /// </summary>
        [DataMember]
        public int TotalColumns { get; set; }

        /// <summary>
        /// Gets or sets the cells in the template.
        /// </summary>
        [DataMember]
        public List<ITemplateCellLegacy> Cells { get; set; }

        /// <summary>
        /// Gets or sets the friendly name of the template.
        /// </summary>
        [DataMember]
        public string FriendlyName { get; set; }

        /// <summary>
        /// Gets or sets the internal name of the template.
        /// </summary>
        [DataMember]
        public string InternalName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the template is readonly.
        /// Used to prevent saves/edits to specific templates.
        /// </summary>
        [DataMember]
        public bool ReadOnly { get; set; }

        /// <summary>
        ///     Gets or sets the index of the last updated template cell.
        /// </summary>
        [DataMember]
        public int LastUpdatedTemplateCell { get; set; }

        /// <summary>
        ///     Gets or sets a indicator to identify whether this template is the default add template
        /// </summary>
        [DataMember]
        public bool IsDefaultAddTemplate { get; set; }




    }
}
