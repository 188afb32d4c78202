/*
 * Declares a factory contract that turns an IDisplayRegion into an IDisplayWindow.
 */
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.DisplayWindow;

namespace Server.Service.WallController.DisplayWindow
{
  public interface IDisplayWindowFactory
  {
    IDisplayWindow CreateWindow(IDisplayRegion region);
  }
}
