/*
 * Serializable template cell: its row and column and its row and column spans.
 */
namespace Server.Domain.Models.Layouts
{
    using System;
    
    [Serializable]
    public class LayoutTemplateCell
    {
        public int Row;

        public int Column;

        public int RowSpan;

        public int ColumnSpan;
    }
}
