/*
 * Declares a current layout service that holds a Layout and a local file path. The layout is set
 * with a wall Guid and a file path that defaults to empty, and there are asynchronous
 * LayoutChangedAsync and clear calls.
 */
using Server.Domain.Models.Layouts;
using Server.WebAPI.Interface.Models;
using System;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Layouts
{
  public interface ICurrentLayoutService
  {
    Layout Layout { get; }

    string LocalFilePath { get; }

    Task SetCurrentLayoutAsync(Layout layout, Guid wallId, string filePath = "");

    LayoutInformationDto GetCurrentLayout();

    Task LayoutChangedAsync();

    Task ClearCurrentLayoutAsync();
  }
}
