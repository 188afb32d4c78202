/*
 * Declares the wall view model: side bar and status bar view models, the wall and its template, an
 * observable collection of display region view models, and settable selection, template list and
 * WallRep control properties. Its awaitable methods clear the wall, close an application by id,
 * and open sources and favourites either floating at an x, y position or in a named region.
 */
using Client.Controls.Templates;
using Client.Domain.Models;
using Client.WallController;
using Client.WallController.Sources.Tags;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using Client.Domain.Sources;
using Client.Controls.Canvas;
using Client.Controls;

namespace Client.Shell.ViewModels
{
    public interface IWallViewModel
    {
        MultiSelectedItemsModel SourceSelectionModel { get; set; }

        IWallSideBarViewModel WallSideBarViewModel { get; }
        IWallStatusBarViewModel WallStatusBarViewModel { get; }
        IWall Wall { get; }
        ClientTemplate WallTemplate { get; }
        ITemplateListViewModel TemplateListViewModel { get; set; }
        bool DesktopCaptureDisabled { get; set; }
        bool CanToggleWireframe { get; set; }
        WallRep WallRepControl { get; set; }
        ObservableCollection<DisplayRegionViewModel> Windows { get; }

        Task InitialiseAsync(IWall wall);
        Task OnClearWallCommandAsync();
        Task CloseApplicationAsync(Guid applicationId);
        Task OpenFloatingWindowAsync(DependencyObject sender, SourceDefinition sourceDefinition, double x, double y);
        Task OpenRegionWindowAsync(DependencyObject sender, SourceDefinition sourceDefinition, string regionName);
        /// <summary>
        /// Synchronous and parameterless, unlike the awaitable members around it.
        /// </summary>
        void SubscribeWindowEvents();
        /// <summary>
        /// Unlike its neighbours, OpenBanner has no Async suffix and takes a System.Drawing.Point
        /// rather than two doubles.
        /// </summary>
        Task OpenBanner(Guid bannerId, System.Drawing.Point dropPoint);

        Task OpenFloatingFavourite(Guid id, double x, double y);
        Task OpenRegionFavouriteAsync(Guid id, string regionName);
    }
}
