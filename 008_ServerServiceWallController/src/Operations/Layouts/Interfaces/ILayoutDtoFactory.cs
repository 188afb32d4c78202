/*
 * Declares building a LayoutInformationDto from a Layout alone, or with an explicit name, dirty
 * flag, local flag and wall Guid. It also builds a LocalLayoutDto with an optional path that
 * defaults to empty.
 */
using Server.Domain.Models.Layouts;
using Server.WebAPI.Interface.Models;
using System;

namespace Server.Service.WallController.Operations.Layouts.Interfaces
{
  public interface ILayoutDtoFactory
  {
    LayoutInformationDto CreateLayoutInformationDto(Layout layout);

    LayoutInformationDto CreateLayoutInformationDto(
      Layout layout,
      string layoutName,
      bool layoutDirty,
      bool isLocalLayout,
      Guid wallGuid);

    LocalLayoutDto CreateLocalLayoutDto(Layout layout, string path = "");
  }
}
