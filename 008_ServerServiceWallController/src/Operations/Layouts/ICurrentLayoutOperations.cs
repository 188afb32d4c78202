/*
 * Declares tracking of the open Layout: recording it asynchronously with an optional
 * LocalLayoutDto, reading it as a LayoutInformationDto, clearing it, and returning the local file
 * path.
 */
using Server.Domain.Models.Layouts;
using Server.WebAPI.Interface.Models;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Layouts
{
  public interface ICurrentLayoutOperations
  {
    Layout OpenLayout { get; }

    Task RecordOpenLayoutAsync(Layout layout, LocalLayoutDto localLayoutDto = null);

    LayoutInformationDto GetCurrentOpenLayout();

    Task ClearOpenLayoutInfoAsync(bool suppressLastOpenLayoutChange = false);

    string GetLocalFilePath();
  }
}
