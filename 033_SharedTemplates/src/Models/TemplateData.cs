/*
 * Stored record for a template, holding its grid size, default flag and cells.
 */
using System;
using System.Collections.Generic;

namespace Shared.Templates.Models
{
    public class TemplateData
    {
        /// <summary>
        /// String id of the stored document; TemplateDataServiceHelper.DeleteTemplate removes by
        /// this value, while lookups by id match TemplateId instead.
        /// </summary>
        public string Id { get; set; }

        public System.Guid TemplateId { get; set; }

        public string Name { get; set; }

        public int NumberOfRows { get; set; }

        public int NumberOfColumns { get; set; }

        public bool IsDefault { get; set; }

        /// <summary>
        /// Initialised empty so writers can Add cells without creating the list first.
        /// </summary>
        public List<TemplateCellData> TemplateCells { get; set; } = new List<TemplateCellData>();
    }
}
