/*
 * Draws a scaled view of the wall and turns user actions on it into server calls. When the
 * DataContext changes, WallTemplate is bound one-way to the context's WallTemplate property. Each
 * new non-null template rebuilds the cell grid and resets which drag channels the canvas and each
 * cell accept. Initialise subscribes to the wall's desktop capture, and each frame replaces the
 * screen fill brush while the DataContext is a WallViewModel with capture enabled.
 * MoveResizeWindow and MoveResizeBanner send geometry to the server on the thread pool, and size
 * changes of the Viewbox are reported through DesktopCaptureSizeChanged.
 */
#region Using Directives

using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Client.Controls.Properties;
using Client.Domain;
using Core.Utility;
using Client.Domain.Asset;
using Client.Domain.Models;
using Client.ServiceReference;
using Client.ServiceReference.EventArgsModels;
using Client.ServiceReference.WebAPI.WallServer;
using Client.Shell.ViewModels;
using Client.WallController;
using Client.WallController.ViewModels.Frames;
using Diagnostics.Logging;
using Infragistics.DragDrop;
using Client.WallController.Models;
using Core.Utility.Services;

#endregion Using Directives

namespace Client.Controls.Canvas
{
    /// <summary>
    /// A user control made up of a canvas with sub user controls for each item on the canvas.
    /// E.G. DisplayWindows, WallBanners
    /// </summary>
    public partial class WallRep : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Raised on every size change of CanvasViewBox, carrying its actual size rounded down to
        /// whole units.
        /// </summary>
        public event EventHandler<DesktopCaptureSizeChangedEventArgs> DesktopCaptureSizeChanged;
        /// <summary>
        /// Only hooks DataContextChanged here, so no template grid exists until a DataContext is
        /// set and supplies a WallTemplate.
        /// </summary>
        public WallRep()
        {
            NativeDiagnostics.TraceEnter();
            InitializeComponent();

            DataContextChanged += WallRep_DataContextChanged;
        }

        #region Private Fields

        /// <summary>
        /// Every guard below returns early when this is false: desktop frames are ignored, window
        /// moves are not sent, templates are not rebuilt and the DataContext binding is not made.
        /// </summary>
        private bool isConnected = true;

        #endregion Private Fields

        #region Dependency Properties

        /// <summary>
        /// The only property here with a change callback; setting it, normally through the binding
        /// made in WallRep_DataContextChanged, rebuilds the template grid.
        /// </summary>
        public static readonly DependencyProperty WallTemplateProperty =
            DependencyProperty.Register(nameof(WallTemplate), typeof(ClientTemplate), typeof(WallRep),
                new PropertyMetadata(null, TemplatePropertyChangedCallback));

        /// <summary>
        /// All the brush properties below default to a transparent brush, so nothing is painted for
        /// an area until a value is set.
        /// </summary>
        private static readonly DependencyProperty ControlScreenLineColorProperty =
            DependencyProperty.Register(nameof(ControlScreenLineColor), typeof(Brush), typeof(WallRep),
                new PropertyMetadata(new SolidColorBrush(Colors.Transparent)));

        private static readonly DependencyProperty ControlScreenFillColorProperty =
            DependencyProperty.Register(nameof(ControlScreenFillColor), typeof(Brush), typeof(WallRep),
                new PropertyMetadata(new SolidColorBrush(Colors.Transparent)));

        private static readonly DependencyProperty NordeviaScreenLineColorProperty =
            DependencyProperty.Register(nameof(NordeviaScreenLineColor), typeof(Brush), typeof(WallRep),
                new PropertyMetadata(new SolidColorBrush(Colors.Transparent)));

        private static readonly DependencyProperty NordeviaScreenFillColorProperty =
            DependencyProperty.Register(nameof(NordeviaScreenFillColor), typeof(Brush), typeof(WallRep),
                new PropertyMetadata(new SolidColorBrush(Colors.Transparent)));

        private static readonly DependencyProperty WindowLineColorProperty =
            DependencyProperty.Register(nameof(WindowLineColor), typeof(Brush), typeof(WallRep),
                new PropertyMetadata(new SolidColorBrush(Colors.Transparent)));

        private static readonly DependencyProperty WindowFillColorProperty =
            DependencyProperty.Register(nameof(WindowFillColor), typeof(Brush), typeof(WallRep),
                new PropertyMetadata(new SolidColorBrush(Colors.Transparent)));

        private static readonly DependencyProperty WallTopologyProperty =
            DependencyProperty.Register(nameof(WallTopology), typeof(WallTopology), typeof(WallRep),
                new PropertyMetadata(new WallTopology()));

        private static readonly DependencyProperty ShowControlScreenProperty =
        DependencyProperty.Register(nameof(ShowControlScreen), typeof(bool), typeof(WallRep),
            new PropertyMetadata(false));

        private static readonly DependencyProperty WindowsProperty =
            DependencyProperty.Register(nameof(Windows), typeof(ObservableCollection<DisplayRegionViewModel>), typeof(WallRep),
                new PropertyMetadata(new ObservableCollection<DisplayRegionViewModel>()));

        /// <summary>
        /// Unlike Windows, Banners has no default collection and stays null until something sets
        /// it.
        /// </summary>
        private static readonly DependencyProperty BannersProperty =
            DependencyProperty.Register(nameof(Banners), typeof(ObservableCollection<IBannerRegionViewModel>), typeof(WallRep),
                new PropertyMetadata(null));

        #endregion Dependency Properties

        #region String Resources
        /// <summary>
        /// Resource keys and drag-drop channel names; a drop is only accepted when the dragged
        /// item's channel equals one of these strings, so they must match the names used by the
        /// drag sources.
        /// </summary>
        private static readonly string RepWindowTemplateBorder = "RepWindowTemplateBorder";
        private static readonly string BannerChannel = "BannerChannel";
        private static readonly string SourceChannel = "SourceChannel";
        private static readonly string WindowChannel = "WindowChannel";
        private static readonly string TemplateChannel = "TemplateChannel";
        private static readonly string RepWindowTemplateHighlightBorder = "RepWindowTemplateHighlightBorder";
        private static readonly string WallTemplateText = "WallTemplate";
        private static readonly string FavouriteChannel = "FavouriteChannel";
        /// <summary>
        /// Tags that tell the canvas apart from template cells; every border made by
        /// CreateTemplatesBorder carries RegionTag.
        /// </summary>
        public const string CanvasTag = "CanvasTag";
        public const string RegionTag = "RegionTag";
        #endregion

        #region Public Dependency Properties
        public Brush ControlScreenLineColor
        {
            get
            {
                return (SolidColorBrush)GetValue(ControlScreenLineColorProperty);
            }
            set
            {
                SetValue(ControlScreenLineColorProperty, value);
            }
        }

        public Brush ControlScreenFillColor
        {
            get
            {
                return (SolidColorBrush)GetValue(ControlScreenFillColorProperty);
            }
            set
            {
                SetValue(ControlScreenFillColorProperty, value);
            }
        }

        public Brush NordeviaScreenLineColor
        {
            get
            {
                return (SolidColorBrush)GetValue(NordeviaScreenLineColorProperty);
            }
            set
            {
                SetValue(NordeviaScreenLineColorProperty, value);
            }
        }

        public Brush NordeviaScreenFillColor
        {
            get
            {
                return (Brush)GetValue(NordeviaScreenFillColorProperty);
            }
            set
            {
                SetValue(NordeviaScreenFillColorProperty, value);
            }
        }

        public Brush WindowLineColor
        {
            get
            {
                return (SolidColorBrush)GetValue(WindowLineColorProperty);
            }
            set
            {
                SetValue(WindowLineColorProperty, value);
            }
        }

        public Brush WindowFillColor
        {
            get
            {
                return (SolidColorBrush)GetValue(WindowFillColorProperty);
            }
            set
            {
                SetValue(WindowFillColorProperty, value);
            }
        }

        public WallTopology WallTopology
        {
            get
            {
                return (WallTopology)GetValue(WallTopologyProperty);
            }
            set
            {
                SetValue(WallTopologyProperty, value);
            }
        }

        public bool ShowControlScreen
        {
            get
            {
                return (bool)GetValue(ShowControlScreenProperty);
            }
            set
            {
                SetValue(ShowControlScreenProperty, value);
            }
        }

        public ObservableCollection<DisplayRegionViewModel> Windows
        {
            get
            {
                return (ObservableCollection<DisplayRegionViewModel>)GetValue(WindowsProperty);
            }
            set
            {
                SetValue(WindowsProperty, value);
            }
        }

        public ObservableCollection<IBannerRegionViewModel> Banners
        {
            get
            {
                return (ObservableCollection<IBannerRegionViewModel>)GetValue(BannersProperty);
            }
            set
            {
                SetValue(BannersProperty, value);
            }
        }

        public ClientTemplate WallTemplate
        {
            get
            {
                return (ClientTemplate)GetValue(WallTemplateProperty);
            }
            set
            {
                SetValue(WallTemplateProperty, value);
            }
        }
        #endregion

        public IWallFrameSettingsViewModel WallFrameSettingsViewModel { get; set; }

        /// <summary>
        /// Must be called once the wall exists for capture frames to reach this control; a null
        /// wall throws, while the settings view model is stored as given, even when null.
        /// </summary>
        public void Initialise(IWall wall, IWallFrameSettingsViewModel wallFrameSettingsViewModel)
        {
            ValueGuard.ThrowIfNull(wall, nameof(wall));

            // Each call adds one more handler to the capture event.
            wall.DesktopCaptureHandler.DesktopCaptureImageUpdated += SignalRHubService_DesktopCaptureImageUpdated;
            this.WallFrameSettingsViewModel = wallFrameSettingsViewModel;
        }

        private void SignalRHubService_DesktopCaptureImageUpdated(object sender, DesktopCaptureImageUpdatedEventArgs e)
        {
            // Frames that arrive while disconnected, or while the DataContext is not a
            // WallViewModel with capture on, are dropped and the last painted frame stays.
            if (!isConnected || !IsDesktopCaptureEnabled())
            {
                return;
            }

            // Each frame becomes the fill of the screen area, replacing the previous brush.
            NordeviaScreenFillColor = new ImageBrush(e.BitmapImage);
        }

        /// <summary>
        /// Returns before the server has answered, because the position request is started on the
        /// thread pool and its task is not awaited here.
        /// </summary>
        public void MoveResizeWindow(IDisplayRegion displayRegion)
        {
            if (!isConnected)
            {
                return;
            }

            // If the DataContext is not a WallViewModel, or any link down to ServiceInstance is
            // null, the null-conditional chain turns the call into a no-op.
            var wallViewModel = DataContext as WallViewModel;
            // Convert.ToInt32 rounds half to even, so an X of 10.5 is sent as 10 and 11.5 as 12;
            // the fractional rectangle always reaches the server as whole numbers.
            Task.Run(() => wallViewModel?.Wall?.Connection?.ServiceInstance?.ChangeWindowPositionAsync(
                displayRegion.WindowHandle,
                new ChangeWindowPositionRequest()
                {
                    Position = new RectangleDto()
                    {
                        X = Convert.ToInt32(displayRegion.WindowRect.X),
                        Y = Convert.ToInt32(displayRegion.WindowRect.Y),
                        Height = Convert.ToInt32(displayRegion.WindowRect.Height),
                        Width = Convert.ToInt32(displayRegion.WindowRect.Width)
                    }
                }));
        }

        /// <summary>
        /// Sends banner geometry on the thread pool without awaiting it; unlike MoveResizeWindow it
        /// does not look at isConnected.
        /// </summary>
        public void MoveResizeBanner(IBannerRegion region)
        {
            var wallViewModel = DataContext as WallViewModel;
            if (wallViewModel == null)
            {
                return;
            }

            Task.Run(async () => await wallViewModel.Wall.MoveResizeBanner(region));
        }

        /// <summary>
        /// A null new value, or a sender that is not a WallRep, leaves the current grid exactly as
        /// it is.
        /// </summary>
        private static void TemplatePropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            NativeDiagnostics.TraceEnter();
            var clientTemplate = args.NewValue as ClientTemplate;
            if (!(dependencyObject is WallRep wallRep) || clientTemplate == null) { return; }

            wallRep.ApplyTemplate(clientTemplate);
        }

        /// <summary>
        /// Rebuilds the template layer from scratch: old cell borders are removed, rows and columns
        /// are recreated, one border is placed per cell, and the canvas drop channels are reset to
        /// suit the template.
        /// </summary>
        private void ApplyTemplate(ClientTemplate template)
        {
            NativeDiagnostics.TraceEnter();
            if (!isConnected)
            {
                return;
            }

            // Children are only ever added, so without this clear a second template's cells would
            // stack on top of the first.
            WallCanvasTemplateGrid.Children.Clear();

            // With 2 rows and 3 columns every cell gets an equal share, since default definitions
            // are star-sized; a cell at row 0, column 1 with ColumnSpan 2 then covers the right
            // two-thirds of the top half.
            UpdateRowColDefinitions(template.TotalRows, template.TotalColumns);

            foreach (var templateCell in template.Cells)
            {
                var templateBorder = CreateTemplatesBorder(templateCell.Name);
                WallCanvasTemplateGrid.Children.Add(templateBorder);
                Grid.SetRow(templateBorder, templateCell.Row);
                Grid.SetColumn(templateBorder, templateCell.Column);
                Grid.SetRowSpan(templateBorder, templateCell.RowSpan);
                Grid.SetColumnSpan(templateBorder, templateCell.ColumnSpan);
            }

            SetupCanvasDropTargets(template);
        }

        /// <summary>
        /// On a blank template the canvas itself takes sources and favourites as well as templates
        /// and banners; otherwise sources and favourites must land on a cell border, and the canvas
        /// takes only templates and banners. Windows are never accepted by the canvas either way.
        /// </summary>
        private void SetupCanvasDropTargets(ClientTemplate template)
        {
            var mainCanvasDropTarget = new DropTarget
            {
                IsDropTarget = true,
                DropChannels = template.IsBlank
                    ? new ObservableCollection<string>
                    {
                        SourceChannel,
                        TemplateChannel,
                        BannerChannel,
                        FavouriteChannel
                    }
                    : new ObservableCollection<string>
                    {
                        TemplateChannel,
                        BannerChannel
                    }
            };

            // Replaces the canvas's previous drop target, so its channels always follow the last
            // applied template.
            DragDropManager.SetDropTarget(MainCanvas, mainCanvasDropTarget);
        }

        /// <summary>
        /// create a template border for each window that is created from each window attached to a template position
        /// </summary>
        private Border CreateTemplatesBorder(string name)
        {
            NativeDiagnostics.TraceEnter();
            // A transparent background, unlike a null one, lets the border receive hit tests and
            // so drops over its whole area.
            var border = new Border
            {
                Name = name,
                IsHitTestVisible = true,
                Tag = RegionTag,
                Background = Brushes.Transparent,
            };

            // The null-conditional only covers a missing Application; FindResource throws when the
            // key is not found in the resources.
            border.Style = Application.Current?.FindResource(RepWindowTemplateBorder) as Style;

            // Cells accept sources, windows and favourites, and take the highlight style while a
            // matching drag is over them.
            var dropTarget = new DropTarget
            {
                IsDropTarget = true,
                DropChannels = new ObservableCollection<string>
                {
                    SourceChannel,
                    WindowChannel,
                    FavouriteChannel
                },
                DropTargetStyle = Application.Current?.FindResource(RepWindowTemplateHighlightBorder) as Style
            };

            DragDropManager.SetDropTarget(border, dropTarget);

            return border;
        }

        /// <summary>
        /// Update the templates row/column settings based on how they are setup in the settings
        /// </summary>
        private void UpdateRowColDefinitions(int totalRows, int totalColumns)
        {
            NativeDiagnostics.TraceEnter();
            if (!isConnected)
            {
                return;
            }

            // Zero rows or columns leave no definitions, and a Grid without definitions lays out
            // as a single cell.
            WallCanvasTemplateGrid.RowDefinitions.Clear();
            WallCanvasTemplateGrid.ColumnDefinitions.Clear();

            for (var i = 0; i < totalRows; i++)
            {
                WallCanvasTemplateGrid.RowDefinitions.Add(new RowDefinition());
            }

            for (var i = 0; i < totalColumns; i++)
            {
                WallCanvasTemplateGrid.ColumnDefinitions.Add(new ColumnDefinition());
            }
        }

        /// <summary>
        /// Runs on every DataContext change and replaces the previous binding. If the new context
        /// has no WallTemplate value, the property falls back to null, the callback ignores it, and
        /// the last grid stays.
        /// </summary>
        private void WallRep_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            NativeDiagnostics.TraceEnter();
            if (!isConnected)
            {
                return;
            }

            var binding = new Binding()
            {
                Path = new PropertyPath(WallTemplateText),
                Source = DataContext,
                Mode = BindingMode.OneWay
            };

            BindingOperations.SetBinding(this, WallTemplateProperty, binding);
        }

        private bool IsDesktopCaptureEnabled()
        {
            var wallViewModel = DataContext as WallViewModel;
            // Capture counts as off for any DataContext other than a WallViewModel.
            return wallViewModel != null && wallViewModel.Wall.IsDesktopCaptureEnabled;
        }

        private void CanvasViewBox_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Floors the Viewbox size, so 800.7 by 450.2 is reported as 800 by 450.
            DesktopCaptureSizeChanged?.Invoke(this, new DesktopCaptureSizeChangedEventArgs(new NordeviaSize(Math.Floor(CanvasViewBox.ActualWidth), Math.Floor(CanvasViewBox.ActualHeight))));
        }
    }
}
