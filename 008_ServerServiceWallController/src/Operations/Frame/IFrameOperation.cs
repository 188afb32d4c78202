/*
 * Declares reading the wall frame model, and asynchronously updating either it or one window's
 * frame identified by a window handle string.
 */
using Server.Domain.Models.Frame;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Frame
{
  public interface IFrameOperation
  {
    WallFrameModel GetWallFrameModel();

    Task UpdateWallFrameModel(WallFrameModel wallFrameModel);

    Task UpdateWindowFrameModel(string windowHandle, WindowFrameModel windowFrame);
  }
}
