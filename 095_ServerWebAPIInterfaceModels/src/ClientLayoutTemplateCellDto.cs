using System.Runtime.Serialization;
using Server.WebAPI.Interface.Validation;

namespace Server.WebAPI.Interface.Models
{
    /// <summary>
    /// Class that represents the location of a window in a client layout
    /// </summary>
    [DataContract]
    public class ClientLayoutTemplateCellDto
    {
        // ReSharper disable InconsistentNaming

        /// <summary>
        /// Gets or sets the row in the client layout
        /// </summary>
        [DataMember(Name = "Row")]
        [IsGreaterThanOrEqualTo(0)]
        public int Row { get; set; }

        /// <summary>
        /// Gets or sets the column in the client layout
        /// </summary>
        [DataMember(Name = "Column")]
        [IsGreaterThanOrEqualTo(0)]
        public int Column { get; set; }

        /// <summary>
        /// Gets or sets the row span if the window occupies more than one row
        /// </summary>
        [DataMember(Name = "RowSpan")]
        [IsGreaterThanOrEqualTo(1)]
        public int RowSpan { get; set; }

        /// <summary>
        /// Gets or sets the column span if the window occupies more than one column
        /// </summary>
        [DataMember(Name = "ColumnSpan")]
        [IsGreaterThanOrEqualTo(1)]
        public int ColumnSpan { get; set; }

        // ReSharper restore InconsistentNaming
    }
}
