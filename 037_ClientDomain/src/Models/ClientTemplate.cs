/*
 * Grid template of cells with position and span. The (columns, rows) constructor fills a uniform
 * grid of single cells, and Equals compares the totals, InternalName and every cell's position and
 * span.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Client.Domain.Models
{
    public class ClientTemplate
    {
        public List<ClientTemplateCell> Cells { get; set; } = new List<ClientTemplateCell>();

        public string InternalName { get; set; } = string.Empty;
            
        public bool IsReadOnlyDefaultTemplate { get; set; } = true;

        public ClientTemplate()
        {
        }

        public ClientTemplate(int columns, int rows)
        {
            ConfigureDefaultBasedOffRowsAndColumns(columns, rows);
        }

        /// <summary>
        /// Builds a new 0x0 instance with no cells on each access, and IsBlank is true for it.
        /// </summary>
        public static ClientTemplate Blank => 
            new ClientTemplate { TotalColumns = 0, TotalRows = 0, TemplateId = Guid.Empty };

        public Guid TemplateId { get; set; }
        public int TotalRows { get; set; }
        public int TotalColumns { get; set; }
        public bool IsBlank => TotalColumns == 0 && TotalRows == 0;

        public bool Equals(ClientTemplate other)
        {
            // A null other fails the first test, since an int never equals a null int?, so false
            // returns before other is dereferenced.
            if (this.TotalColumns != other?.TotalColumns || 
                this.TotalRows != other.TotalRows || 
                this.Cells.Count != other.Cells.Count || 
                !this.InternalName.Equals(other.InternalName))
            {
                return false;
            }

            // Cells pair up by index, so identical cells in another order compare unequal.
            return !this.Cells.Where((t, i) => t.Row != other.Cells[i].Row || t.Column != other.Cells[i].Column ||
                                               t.RowSpan != other.Cells[i].RowSpan || t.ColumnSpan != other.Cells[i].ColumnSpan).Any();
        }

        private void ConfigureDefaultBasedOffRowsAndColumns(int columns, int rows)
        {
            this.TotalColumns = columns;
            this.TotalRows = rows;

            // Row-major fill: 3 columns by 2 rows adds (0,0), (0,1), (0,2), (1,0), (1,1), (1,2).
            for (int row = 0; row < rows; row++)
            {
                for (int column = 0; column < columns; column++)
                {
                    var specification = new ClientTemplateCell
                    {
                        Row = row,
                        RowSpan = 1,

                        Column = column,
                        ColumnSpan = 1
                    };

                    this.Cells.Add(specification);
                }
            }
        }
    }
}
