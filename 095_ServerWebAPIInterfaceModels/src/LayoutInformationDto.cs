/*
 * Describes a layout: its id, name, dirty and local flags, and the client wall instance it belongs
 * to. It also carries a grid template given as rows, columns and cells.
 */
using System;
using System.Collections.Generic;

namespace Server.WebAPI.Interface.Models
{
    public class LayoutTemplateInformationDto
    {
        public int Rows { get; set; }
        public int Columns { get; set; }
        public List<ClientLayoutTemplateCellDto> Cells { get; set; }
    }

    public class LayoutInformationDto
    {
        public Guid LayoutId { get; set; }

        public string LayoutName { get; set; }
        public bool IsDirty { get; set; }
        public bool IsLocalLayout { get; set; }
        public Guid ClientWallInstanceId { get; set; }
        public LayoutTemplateInformationDto TemplateInformation { get; set; }
    }
}
