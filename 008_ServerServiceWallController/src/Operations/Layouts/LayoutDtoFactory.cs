/*
 * Builds the data transfer objects that the web API returns for layouts. Each layout information
 * object has the layout id and name and a copy of its template grid. The richer overload adds the
 * dirty flag, the local file flag and the wall instance id, and uses a fallback name when the
 * layout has none. Local layout objects carry the layout serialised to XML by the layout
 * serialisation service, along with a file path.
 */
namespace Server.Service.WallController.Operations.Layouts
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using global::Core.Utility;
    using Domain.Models.Layouts;
    using Server.Data.Translators;
    using Server.Service.WallController.Operations.Layouts.Interfaces;
    using Server.WebAPI.Interface.Models;

    public class LayoutDtoFactory : ILayoutDtoFactory
    {
        private readonly ILayoutSerialisationService layoutSerializer;

        public LayoutDtoFactory(ILayoutSerialisationService layoutSerializer)
        {
            this.layoutSerializer = layoutSerializer;
        }
        
        /// <summary>
        /// Accepts a null layout and returns Guid.Empty as the id, a null name and an empty cell
        /// list, which lets callers describe a wall with no layout open.
        /// </summary>
        public LayoutInformationDto CreateLayoutInformationDto(Layout layout)
        {
            return new LayoutInformationDto
            {
                LayoutId = layout?.LayoutId ?? Guid.Empty,
                LayoutName = layout?.Name,
                TemplateInformation = this.GetTemplateRep(layout)
            };
        }

        public LayoutInformationDto CreateLayoutInformationDto(Layout layout, string layoutName, bool layoutDirty, bool isLocalLayout, Guid wallGuid)
        {
            ValueGuard.ThrowIfNull(layoutDirty, nameof(layoutDirty));
            ValueGuard.ThrowIfNull(isLocalLayout, nameof(isLocalLayout));
            ValueGuard.ThrowIfNull(wallGuid, nameof(wallGuid));

            var layoutInformationDto = this.CreateLayoutInformationDto(layout);
            // The given name is used only when the layout has no name, including when the layout
            // is null; a blank or whitespace-only name is also replaced.
            if (string.IsNullOrWhiteSpace(layoutInformationDto.LayoutName))
            {
                layoutInformationDto.LayoutName = layoutName;
            }

            layoutInformationDto.IsDirty = layoutDirty;
            layoutInformationDto.IsLocalLayout = isLocalLayout;
            layoutInformationDto.ClientWallInstanceId = wallGuid;
            layoutInformationDto.LayoutId = layout?.LayoutId ?? Guid.Empty;
            
            return layoutInformationDto;
        }

        /// <summary>
        /// The path defaults to an empty string, not null; unlike the other methods here, a null
        /// layout is not handled, since its name is read directly.
        /// </summary>
        public LocalLayoutDto CreateLocalLayoutDto(Layout layout, string path = "")
        {
            return new LocalLayoutDto
            {
                LayoutName = layout.Name,
                Xml = this.layoutSerializer.SerializeLayoutToXml(layout),
                Filepath = path,
            };
        }

        /// <summary>
        /// For a non-null layout, Template and its Cells must both be non-null, because they are
        /// read without checks.
        /// </summary>
        private LayoutTemplateInformationDto GetTemplateRep(Layout layout)
        {
            if (layout == null)
            {
                return new LayoutTemplateInformationDto { Cells = new List<ClientLayoutTemplateCellDto>() };
            }

            return new LayoutTemplateInformationDto
                       {
                           Columns = layout.Template.Columns,
                           Rows = layout.Template.Rows,
                           Cells = layout.Template.Cells.Select(
                               x => new ClientLayoutTemplateCellDto()
                               {
                                   Column = x.Column,
                                   ColumnSpan = x.ColumnSpan,
                                   Row = x.Row,
                                   RowSpan = x.RowSpan
                               }).ToList()
                       };
        }
    }
}
