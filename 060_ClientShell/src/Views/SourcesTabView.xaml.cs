/*
 * Code-behind for the sources tree: it turns drops of a source definition onto the wall canvas, a
 * template region, an existing window or the carousel flyout into calls on the matching view
 * model, and starts or closes application sources from their item events. Two messenger handlers
 * keep carouselFlyoutOpen and displayRegionId in step with the carousel editor. While that flag is
 * set, drops onto the canvas, regions and windows show a warning toast and change nothing. Drops
 * onto the carousel flyout are still passed on as a message.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Infragistics.DragDrop;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Client.Shell.ViewModels;
using Client.Domain.Sources;
using Client.WallController.Models;
using Client.WallController.Windows;
using Client.WallController.Messages;
using Core.Utility.Exceptions;
using Core.Utility;
using Client.Controls.Canvas;
using Client.Domain.Models;
using Client.Domain;
using Client.Domain.Enums;
using Client.Domain.Sources.Interfaces;
using TreeViewItem = System.Windows.Controls.TreeViewItem;
using GalaSoft.MvvmLight.Threading;
using Core.Language.Interface;
using Diagnostics.Logging;
using Control = System.Windows.Controls.Control;

namespace Client.Shell.Views
{
	/// <summary>
	/// A view for managing the sources tree.
	/// </summary>
    public partial class SourcesTabView : UserControl
    {
        /// <summary>
        /// Set by CarouselOpened and cleared by CarouselClosed; only the three wall drop targets
        /// check it.
        /// </summary>
        private bool carouselFlyoutOpen = false;
        /// <summary>
        /// Region of the carousel being edited, kept so CarouselClosed can ignore close messages
        /// meant for a different region.
        /// </summary>
        private Guid displayRegionId;
        /// <summary>
        /// Used by CarouselClosed so that the DataContext read and the flag reset run on the UI
        /// thread, whichever thread sent the message.
        /// </summary>
        private global::Core.Infrastructure.Internals.WpfUiThreadService service;

        public SourcesTabView()
        {
            this.InitializeComponent();
            this.service = new global::Core.Infrastructure.Internals.WpfUiThreadService();

            // Both registrations use this view as the recipient, so the flyout state is tracked
            // from construction onward.
            Messenger.Default.Register<EditCarouselEventArgs>(this, CarouselOpened);
            Messenger.Default.Register<CloseCarouselFlyoutMessage>(this, CarouselClosed);
        }

        // Stops the tree view from scrolling an item into view when it is selected.
        private void TreeViewItem_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            e.Handled = true;
        }

        private async void AppSourceInfo_OnClickCloseButton(object sender, RoutedEventArgs e)
        {
            // Events from a sender that is not a FrameworkElement bound to an
            // ApplicationSourceDefinition are ignored; only the definition's id is passed on.
            if (!(sender is FrameworkElement sourceInfo) || !(sourceInfo.DataContext is ApplicationSourceDefinition applicationSourceDefinition))
            {
                return;
            }
            var inputSourceDefinitionId = applicationSourceDefinition.SourceDefinitionId;

            // DataContext is cast directly, so it must implement ISourcesTabViewModel; otherwise
            // the cast throws inside this async void handler.
            await ((ISourcesTabViewModel)DataContext).Wall.CloseApplicationAsync(inputSourceDefinitionId);
        }

        private async void AppSourceInfo_OnDoubleClick(object sender, RoutedEventArgs e)
        {
            if (!(sender is FrameworkElement sourceInfo) || !(sourceInfo.DataContext is ApplicationSourceDefinition applicationSourceDefinition))
            {
                return;
            }
            var inputSourceDefinitionId = applicationSourceDefinition.SourceDefinitionId;

            await ((ISourcesTabViewModel)DataContext).Wall.StartApplicationAsync(inputSourceDefinitionId);
        }

        #region Drag and Drop

        private async void SourceInfo_OnDrop(object sender, DropEventArgs e)
        {
            // A drop is acted on only when the target is a FrameworkElement and the dragged item
            // is a Grid bound to a SourceDefinition.
            if(!(e.DropTarget is FrameworkElement targetElement))
            {
                return;
            }

            if (!(e.DragSource is Grid dragSourceGridItem))
            {
                return;
            }

            if (!(dragSourceGridItem.DataContext is SourceDefinition sourceDefinition))
            {
                return;
            }
            
            try
            {                
                // The target's Tag string picks the behaviour. A null Tag or a tag matching none
                // of the four cases falls through, and the drop does nothing.
                switch (((string)targetElement.Tag))
                {
                    case "CanvasTag":
                        if (carouselFlyoutOpen)
                        {
                            // Carousels do not yet support changing the contained sources this way. 
                            ShowSourceDropDisabledToast();
                            return;
                        }

                        // The drop point is measured against the canvas itself and passed as the
                        // window's coordinates, so a drop at (120, 40) on the canvas sends X 120
                        // and Y 40.
                        var wallViewModel = (WallViewModel)targetElement.DataContext; 
                        var mousePoint = e.GetPosition(e.DropTarget);
                        await wallViewModel.OpenFloatingWindowAsync(this, sourceDefinition, mousePoint.X, mousePoint.Y); 

                        return;
                    case "RegionTag":
                        if (carouselFlyoutOpen)
                        {
                            // Carousels do not yet support changing the contained sources this way.
                            ShowSourceDropDisabledToast();
                            return;
                        }

                        // This is a direct cast, so the null check only covers a missing
                        // DataContext; a DataContext of another type throws and is logged by the
                        // catch below.
                        var wallVm = (WallViewModel)targetElement.DataContext;
                        if (wallVm == null)
                        {
                            return;
                        }

                        //If a user has dragged a source on an already existing window, instead of making a new one
                        if (IsWallTemplateActive(wallVm))
                        {
                            //Work out a mousePoint for checking overlaps
                            var regionDropPoint = e.GetPosition(e.DropTarget);
                            // The lookup matches windows by template cell name against the target
                            // element's Name only.
                            var displayRegionViewModel = GetViewModelForExistingOpenWindow(wallVm, targetElement.Name, regionDropPoint);

                            //If there is an window overlapping
                            if (displayRegionViewModel != null)
                            {
                                //A user doesn't want to make a new window so we shall give them overlapping window behaviour:
                                if (!displayRegionViewModel.IsWindowTemplate)
                                {
                                    await displayRegionViewModel.UpdateRegionSourcesAsync(this, sourceDefinition, targetElement.Name);
                                }

                                return;
                            }
                        }

                        //just making a new window
                        await wallVm.OpenRegionWindowAsync(this, sourceDefinition, targetElement.Name); 

                        return;
                    case "WindowTag":
                        if (carouselFlyoutOpen)
                        {
                            // Carousels do not yet support changing the contained sources this way.
                            ShowSourceDropDisabledToast();
                            return;
                        }

                        //Adding a source to an existing display region
                        DisplayRegionViewModel container = targetElement.DataContext as DisplayRegionViewModel;
                        if (container == null)
                        {
                            return;
                        }

                        await container.UpdateRegionSourcesAsync(this, sourceDefinition, targetElement.Name);
                        return;
                    case "CarouselFlyoutTag":
                        //Adding a source to the carousel being edited
                        Messenger.Default.Send(new AddSourceCarouselMessage(this) { Source = sourceDefinition });
                        return;
                }
            }
            catch (Exception ex)
            {
                // Failures from any awaited wall call are logged here rather than escaping the
                // async void handler to the dispatcher.
                NativeDiagnostics.Exception(ex);
            }
        }

        private DisplayRegionViewModel GetViewModelForExistingOpenWindow(WallViewModel wallViewModel, string cellName, Point mousePosition)
        {
            foreach (var viewModel in wallViewModel.Windows)
            {
                // The first window whose cell name equals cellName is returned. string.Equals
                // compares ordinally and is case-sensitive.
                if (viewModel.Region.TemplateCellName.Equals(cellName))
                {
                    return viewModel;
                }
            }

            return null;
        }

        private bool IsWallTemplateActive(WallViewModel wallViewModel)
        {
            // A non-blank template means named region cells exist that may already hold windows.
            return !wallViewModel.WallTemplate.IsBlank;
        }
        #endregion
        
        private void CarouselOpened(EditCarouselEventArgs obj)
        {
            // An event whose region is not a ClientDisplayRegion leaves both fields unchanged.
            var region = obj.Region as ClientDisplayRegion;

            if (region == null)
            {
                return;
            }

            displayRegionId = region.DisplayRegionId;
            carouselFlyoutOpen = true;
        }

        private void CarouselClosed(CloseCarouselFlyoutMessage message)
        {
            service.RunOnUiThread(
                () =>
                {
                    var viewModel = (SourcesTabViewModel)DataContext;

                    // FlyoutCloseHelper decides whether the message concerns the recorded region.
                    // If it does not, or there is no view model, the flag stays set.
                    if (viewModel is null || viewModel.FlyoutCloseHelper.MessageNotTargeting(message, displayRegionId))
                    {
                        return;
                    }

                    carouselFlyoutOpen = false;
                });
        }

        private void ShowSourceDropDisabledToast()
        {
            // The view model is cast directly, so this needs a SourcesTabViewModel DataContext.
            // Each text carries an id alongside its default wording.
            var viewModel = (SourcesTabViewModel)DataContext;
            var data = new Client.Domain.Models.SystemNotificationInfo()
            {
                HeaderId = "0151",
                HeaderDefaultText = "Unable to add source",
                BodyId = "0150",
                BodyDefaultText = "Sources cannot be added to the wall whilst editing a carousel.",
                Type = SystemNotificationType.Warning
            };

            // The notification is routed by the "SystemNotifications" key through the view model's
            // local notification service.
            viewModel.LocalNotificationService.Show("SystemNotifications", data);
        }
    }
}
