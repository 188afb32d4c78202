/*
 * Declares window moves and state changes: setting position by region id and rectangle, moving to
 * a named wall template cell, changing maximised state, reading a restored position, and changing
 * z-order.
 */
using System.Drawing;
using System.Threading.Tasks;
using Server.Domain.Models;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.WebAPI.Interface.Models.Requests;

namespace Server.Service.WallController.Operations.Windows.Interfaces
{
    public interface IMoveWindowOperations
    {
        Task ChangeWindowPositionAsync(string displayRegionId, Rectangle position);

        Task MoveWindowToWallTemplateCellAsync(string windowId, string areaName);

        /// <summary>
        /// There are two overloads. One takes a handle and request DTO, the other takes a window
        /// object and a maximised flag, and both return a Rectangle.
        /// </summary>
        Task<Rectangle> ChangeWindowStateAsync(string windowHandle, ChangeWindowStateRequest request);

        Task<Rectangle> ChangeWindowStateAsync(IDisplayWindow window, bool isMaximised);

        NordeviaRect GetRestoredWindowPosition(IDisplayWindow window);

        Task ChangeWindowZOrderAsync(string windowHandle, ChangeWindowZOrderRequest request);
    }
}
