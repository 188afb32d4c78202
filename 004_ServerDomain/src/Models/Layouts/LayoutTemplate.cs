/*
 * Serializable grid template: a name, column and row counts, and the cells on that grid.
 */
namespace Server.Domain.Models.Layouts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class LayoutTemplate
    {
        public string TemplateName;

        public int Columns;

        public int Rows;

        public List<LayoutTemplateCell> Cells;
    }
}
