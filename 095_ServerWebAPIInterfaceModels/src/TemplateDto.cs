/*
 * A named grid template with its id, row and column totals, cells and read-only default flag.
 */
using System;
using System.Collections.Generic;

namespace Server.WebAPI.Interface.Models
{
    public class TemplateDto
    {
        public Guid Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Starts as an empty list on a new instance.
        /// </summary>
        public List<TemplateCellDto> Cells { get; set; } = new List<TemplateCellDto>();

        public int TotalRows { get; set; }
        public int TotalColumns { get; set; }
        public bool IsReadOnlyDefaultTemplate { get; set; }
    }
}
