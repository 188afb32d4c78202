/*
 * A legacy template cell that can be serialised with a data contract. IsReference = true makes the
 * serializer keep object references, so a cell shared in a graph is written once.
 */
using System.Runtime.Serialization;

namespace DesktopServer.Domain.Models.Legacy
{
    [DataContract(IsReference = true, Namespace = "http://schemas.datacontract.org/2004/07/Shared.Infrastructure.Display")]
    public class DisplayRegion : ITemplateCell
    {

        /// <summary>
        /// Not a data member, so it is rebuilt from Row and Column each time. For example, Row 2
        /// and Column 3 give "x2_3".
        /// </summary>
        public string TemplateCellName => $"x{Row}_{Column}";

        [DataMember]
        public int Rotation { get; set; }

        [DataMember]
        public int Row { get; set; }

        [DataMember]
        public int Column { get; set; }

        [DataMember]
        public int RowSpan { get; set; }

        [DataMember]
        public int ColumnSpan { get; set; }
    }
}
