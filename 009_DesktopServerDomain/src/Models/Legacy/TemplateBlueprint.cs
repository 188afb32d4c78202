/*
 * A legacy, data-contract-serialisable description of a template grid: its total rows and columns,
 * its cells and its names and flags. The (columns, rows) constructor fills the grid with
 * one-by-one cells. Equals compares grid size, names and each cell position by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace DesktopServer.Domain.Models.Legacy
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Shared.Infrastructure.Templates")]
    public class TemplateBlueprint : IEquatable<TemplateBlueprint>
    {
        /// <summary>
        /// Defaults: an empty cell list, empty names, LastUpdatedTemplateCell set to -1, and
        /// IsDefaultAddTemplate set to true.
        /// </summary>
        public TemplateBlueprint()
        {
            Cells = new List<ITemplateCell>();
            FriendlyName = string.Empty;
            InternalName = string.Empty;
            LastUpdatedTemplateCell = -1;
            IsDefaultAddTemplate = true;
        }

        /// <summary>
        /// The parameterless constructor runs first, so Cells already exists when the grid is
        /// filled.
        /// </summary>
        public TemplateBlueprint(int columns, int rows) : this()
        {
            ConfigureDefaultBasedOffRowsAndColumns(columns, rows);
        }

        /// <summary>
        /// Each read builds a new instance with a 0 by 0 grid, which IsBlank then reports as blank.
        /// </summary>
        public static TemplateBlueprint Blank => new TemplateBlueprint
        {
            TotalColumns = 0,
            TotalRows = 0
        };

        [DataMember]
        public int TotalRows { get; set; }

        [DataMember]
        public int TotalColumns { get; set; }

        [DataMember]
        public List<ITemplateCell> Cells { get; set; }

        [DataMember]
        public string FriendlyName { get; set; }

        [DataMember]
        public string InternalName { get; set; }

        [DataMember]
        public bool ReadOnly { get; set; }

        [DataMember]
        public int LastUpdatedTemplateCell { get; set; }

        [DataMember]
        public bool IsDefaultAddTemplate { get; set; }

        /// <summary>
        /// True only when both totals are zero; cells are not checked.
        /// </summary>
        public bool IsBlank => TotalColumns == 0 && TotalRows == 0;

        public bool Equals(TemplateBlueprint other)
        {
            // When other is null, other?.TotalColumns is null and int != null is true, so the
            // method returns false before other.TotalRows is read.
            if (TotalColumns != other?.TotalColumns || 
                TotalRows != other.TotalRows          ||
                Cells.Count != other.Cells.Count    ||
                    !FriendlyName.Equals(other.FriendlyName)|| 
                    !InternalName.Equals(other.InternalName))
            {
                return false;
            }

            // Cells are compared by index, so the order matters. The equal counts checked above
            // keep other.Cells[i] in range. ReadOnly, LastUpdatedTemplateCell and
            // IsDefaultAddTemplate are not compared.
            return !Cells.Where((t, i) => t.Row != other.Cells[i].Row || t.Column != other.Cells[i].Column || t.RowSpan != other.Cells[i].RowSpan ||
                                          t.ColumnSpan != other.Cells[i].ColumnSpan || t.Rotation != other.Cells[i].Rotation).Any();
        }

        /// <summary>
        /// The outer loop walks rows and the inner loop walks columns, giving row-major order. For
        /// example, columns 2 and rows 3 give six cells: (0,0), (0,1), (1,0), (1,1), (2,0), (2,1).
        /// A zero or negative count adds no cells, but the totals are still stored.
        /// </summary>
        private void ConfigureDefaultBasedOffRowsAndColumns(int columns, int rows)
        {
            TotalColumns = columns;
            TotalRows = rows;
            for (var x = 0; x < rows; x++)
            {
                for (var y = 0; y < columns; y++)
                {
                    var region = new DisplayRegion {Row = x, RowSpan = 1, Column = y, ColumnSpan = 1}; 
                    Cells.Add(region);
                }
            }
        }
    }
}
