/*
 * Grid layout template holding row and column counts and a list of cells. The two-argument
 * constructor fills it with one single-span cell per grid slot, in row-major order. A newly built
 * template is marked as a read-only default, with an empty name and an empty id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Server.Domain.Models.Templates
{
    public class Template : IEquatable<Template>
    {
        public Template()
        {
            Cells = new List<ITemplateCell>();
            Name = string.Empty;
            IsReadOnlyDefaultTemplate = true;
            Id = Guid.Empty;
        }

        public Template(int columns, int rows) : this()
        {
            ConfigureDefaultBasedOffRowsAndColumns(columns, rows);
        }

        public Guid Id { get; set; }

        public static Template Blank => new Template { TotalColumns = 0, TotalRows = 0 };

        public int TotalRows { get; set; }

        public int TotalColumns { get; set; }

        public List<ITemplateCell> Cells { get; set; }

        public string Name { get; set; }

        public bool IsReadOnlyDefaultTemplate { get; set; }

        public bool IsBlank => TotalColumns == 0 && TotalRows == 0;

        public bool Equals(Template other)
        {
            // Cells are compared by index, so the same cells in a different order make templates
            // unequal; cell names and IsReadOnlyDefaultTemplate are ignored. A null argument fails
            // the first test, because an int never equals a null int?.
            if (TotalColumns != other?.TotalColumns ||
                TotalRows != other.TotalRows ||
                Cells.Count != other.Cells.Count ||
                !Name.Equals(other.Name) || !Id.Equals(other.Id))
                return false;

            return !Cells.Where((t, i) => t.Row != other.Cells[i].Row || t.Column != other.Cells[i].Column ||
                                          t.RowSpan != other.Cells[i].RowSpan || t.ColumnSpan != other.Cells[i].ColumnSpan).Any();
        }

        private void ConfigureDefaultBasedOffRowsAndColumns(int columns, int rows)
        {
            TotalColumns = columns;
            TotalRows = rows;

            // For example, 2 columns and 2 rows give cells (0,0), (0,1), (1,0), (1,1).
            for (var i = 0; i < rows; i++)
            for (var j = 0; j < columns; j++)
            {
                var templateCell = new WindowTemplateCell
                {
                    Row = i,
                    RowSpan = 1,
                    Column = j,
                    ColumnSpan = 1
                };

                Cells.Add(templateCell);
            }
        }
    }
}
