/*
 * Builds a grid of bordered regions from a ClientTemplate and handles selecting, moving and
 * dragging those regions. Setting Template clears the grid, recreates equal rows and columns, and
 * adds one Border per template cell. Each Border is named after its cell, and that name identifies
 * the region to SourceSelectedCommand on mouse down and to the view model when a window is
 * dropped. IsAnchored decides, when each border is built and again whenever it changes, whether
 * the border carries a MoveThumb and whether it can be dragged. During a drag, the drag visual is
 * a plain outline sized by the enclosing Viewbox scale so it matches what is on screen.
 */
using Client.Domain.Models;
using Client.Domain.Annotations;
using Client.Controls.Canvas;
using Client.Controls.Properties;
using Client.WallController.Windows;
using Client.Shell.UserControls;
using Core.Utility;
using Infragistics.DragDrop;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;

namespace Client.Controls.Canvas;

/// <summary>
///     Interaction logic for DisplayRegionWindow.xaml
/// </summary>
public partial class DisplayRegionWindow : UserControl, INotifyPropertyChanged
{
    #region Dependency Properties

    // Using a DependencyProperty as the backing store for Template.  This enables animation, styling, binding, etc...
    private static readonly DependencyProperty TemplateProperty = DependencyProperty.Register(nameof(Template), typeof(ClientTemplate), typeof(DisplayRegionWindow), new PropertyMetadata(new ClientTemplate(1, 1), TemplatePropertyChangedCallback));

    // Using a DependencyProperty as the backing store for IsAnchored.  This enables animation, styling, binding, etc...
    private static readonly DependencyProperty IsAnchoredProperty = DependencyProperty.Register("IsAnchored", typeof(bool), typeof(DisplayRegionWindow), new PropertyMetadata(false, IsAnchoredPropertyChangedCallback));

    // Using a DependencyProperty as the backing store for ContextMenuItems.  This enables animation, styling, binding, etc...
    private static readonly DependencyProperty ContextMenuItemsProperty = DependencyProperty.Register("ContextMenuItems", typeof(ObservableCollection<MenuItemData>), typeof(DisplayRegionWindow), new PropertyMetadata(new ObservableCollection<MenuItemData>()));

    // Using a DependencyProperty as the backing store for SourceSelectedCommand.  This enables animation, styling, binding, etc...
    private static readonly DependencyProperty SourceSelectedCommandProperty = DependencyProperty.Register("SourceSelectedCommand", typeof(ICommand), typeof(DisplayRegionWindow), new PropertyMetadata(null));

    // Using a DependencyProperty as the backing store for WindowSelectedCommand.  This enables animation, styling, binding, etc...
    private static readonly DependencyProperty WindowSelectedCommandProperty = DependencyProperty.Register("WindowSelectedCommand", typeof(ICommand), typeof(DisplayRegionWindow), new PropertyMetadata(null));

    #endregion

    #region Event Handlers

    /// <summary>
    ///     Property Changed Event Handler for <see cref="INotifyPropertyChanged" />
    /// </summary>
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    #endregion

    /// <summary>
    /// Stored in the Tag of every border that CreateTemplatesBorder builds, marking it as a
    /// template region.
    /// </summary>
    public const string WindowTag = "WindowTag";

    #region Constructors

    /// <summary>
    ///     Default Constructor
    /// </summary>
    public DisplayRegionWindow()
    {
        InitializeComponent();
    }

    #endregion

    #region Public Properties

    /// <summary>
    ///     Rep Template
    /// </summary>
    public ClientTemplate Template
    {
        // The default is a 1 by 1 template, but WPF does not raise the change callback for a
        // default value, so the grid stays empty until a Template is actually assigned.
        get => (ClientTemplate)GetValue(TemplateProperty);
        set =>
            SetValue(TemplateProperty, value);
    }

    /// <summary>
    ///     Locks the movement of the Rep window within the given desktop display region.
    /// </summary>
    /// <value>
    ///     <c>true</c> if this instance is anchored; otherwise, <c>false</c>.
    /// </value>
    public bool IsAnchored
    {
        // Borders built later read this value directly; borders already in the grid are updated
        // through IsAnchoredPropertyChangedCallback.
        get => (bool)GetValue(IsAnchoredProperty);
        set => SetValue(IsAnchoredProperty, value);
    }

    /// <summary>
    ///     The menu items that can be displayed when right clicking on the main repeater grid
    /// </summary>
    public ObservableCollection<MenuItemData> ContextMenuItems
    {
        get => (ObservableCollection<MenuItemData>)GetValue(ContextMenuItemsProperty);
        set => SetValue(ContextMenuItemsProperty, value);
    }

    /// <summary>
    ///     Gets or sets the source selected command.
    /// </summary>
    /// <value>
    ///     The source selected command.
    /// </value>
    public ICommand SourceSelectedCommand { get => (ICommand)GetValue(SourceSelectedCommandProperty); set => SetValue(SourceSelectedCommandProperty, value); }

    /// <summary>
    ///     Gets or sets the window selected command.
    /// </summary>
    /// <value>
    ///     The window selected command.
    /// </value>
    public ICommand WindowSelectedCommand { get => (ICommand)GetValue(WindowSelectedCommandProperty); set => SetValue(WindowSelectedCommandProperty, value); }

    #endregion

    #region Protected Methods

    /// <summary>
    ///     Called when a property changes.
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        // CallerMemberName supplies the calling member's name when none is passed; with no
        // subscribers the null-conditional call does nothing.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion

    #region Private Methods

    private static void TemplatePropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
    {
        var displayWindow = dependencyObject as DisplayRegionWindow;
        // The as cast and null-conditional call make this a no-op for any other DependencyObject;
        // each new template rebuilds the grid from scratch.
        displayWindow?.ApplyTemplate((ClientTemplate)args.NewValue);
    }

    private static void IsAnchoredPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
    {
        var lockPosition = (bool)e.NewValue;
        var repWindow = dependencyObject as DisplayRegionWindow;
        // Only borders already in the grid are changed here; CreateTemplatesBorder reads
        // IsAnchored itself for borders made later.
        repWindow?.LockToRegion(lockPosition);
    }

    /// <summary>
    /// Handles Drop on each border's DragSource. The drop is ignored unless the dragged element's
    /// DataContext is a DisplayRegionViewModel and the drop target is a FrameworkElement. The
    /// target's Name, which is a template cell name, is passed as the desktop area to move to.
    /// </summary>
    private static async void MoveWindowToNewRegion(object sender, DropEventArgs args)
    {
        var window = ((DragDropEventArgs)args).DragSource as FrameworkElement;
        if (!(window?.DataContext is DisplayRegionViewModel displayRegionViewModel))
        {
            return;
        }
        var border = ((DragDropEventArgs)args).DropTarget as FrameworkElement;
        if (border == null)
        {
            return;
        }
        await displayRegionViewModel.MoveToNewDesktopAreaAsync(border.Name);
    }

    /// <summary>
    /// Places a MoveThumb as the decorator's only child, replacing any existing child. Its Height
    /// and Width are bound to the decorator's ActualHeight and ActualWidth, so the thumb covers the
    /// whole region and follows later resizes. With no current Application the style stays null.
    /// </summary>
    private void AddMoveThumb(Decorator decorator)
    {
        var style = Application.Current?.FindResource("MoveThumbStyle") as Style;
        var moveThumb = new MoveThumb
        {
            Cursor = Cursors.SizeAll,
            Style = style
        };
        var heightBinding = new Binding
        {
            Path = new PropertyPath("ActualHeight"),
            Source = decorator
        };
        var widthBinding = new Binding
        {
            Path = new PropertyPath("ActualWidth"),
            Source = decorator
        };
        _ = BindingOperations.SetBinding(moveThumb, HeightProperty, heightBinding);
        _ = BindingOperations.SetBinding(moveThumb, WidthProperty, widthBinding);
        decorator.Child = moveThumb;
    }

    private void RemoveMoveThumb(Decorator decorator)
    {
        // Clearing Child removes the thumb together with its size bindings.
        decorator.Child = null;
    }

    /// <summary>
    /// When lockPosition is true, each border loses its MoveThumb and its DragSource becomes
    /// draggable; when false, the thumb is restored and dragging is turned off. IsDraggable is set
    /// before the Border check, so it applies to every child reached.
    /// </summary>
    private void LockToRegion(bool lockPosition)
    {
        foreach (UIElement child in RepWindowTemplateGrid.Children)
        {
            DragSource dragSource = DragDropManager.GetDragSource(child);
            dragSource.IsDraggable = lockPosition;

            // if not a border we are not interested
            if (!(child is Border border))
            {
                // This returns from the whole method, so children after the first non-Border child
                // are left unchanged.
                return;
            }

            if (lockPosition)
            {
                RemoveMoveThumb(border);
            }
            else
            {
                AddMoveThumb(border);
            }
        }
    }

    /// <summary>
    /// Clears all children, recreates rows and columns, then adds one border per cell at the cell's
    /// Row and Column. Spans are set only when positive, so a span of 0 keeps the default of 1; for
    /// example, a cell at Row 0, Column 1 with ColumnSpan 2 covers columns 1 and 2.
    /// </summary>
    private void ApplyTemplate(ClientTemplate template)
    {
        //clear existing rep templates children
        RepWindowTemplateGrid.Children.Clear();

        UpdateRowColDefinitions(template.TotalRows, template.TotalColumns);
        foreach (ClientTemplateCell cell in template.Cells)
        {
            // The cell name becomes the border Name, which later identifies the region to
            // SourceSelectedCommand and to MoveToNewDesktopAreaAsync.
            var border = CreateTemplatesBorder(cell.Name);
            _ = RepWindowTemplateGrid.Children.Add(border);

            BuildStartupMenu(border);

            Grid.SetRow(border, cell.Row);
            Grid.SetColumn(border, cell.Column);
            if (cell.RowSpan > 0)
            {
                Grid.SetRowSpan(border, cell.RowSpan);
            }

            if (cell.ColumnSpan > 0)
            {
                Grid.SetColumnSpan(border, cell.ColumnSpan);
            }
        }
    }

    /// <summary>
    /// The border is transparent but hit-testable, so clicks and drops anywhere in the region reach
    /// it even when it has no content. It accepts drops only on the SourceChannel and drags on the
    /// WindowChannel, and it is draggable only when anchored, matching LockToRegion.
    /// </summary>
    private Border CreateTemplatesBorder(string name)
    {
        var border = new Border
        {
            Name = name,
            IsHitTestVisible = true,
            Tag = WindowTag,
            Background = Brushes.Transparent,
            Style = Application.Current?.FindResource("RepWindowTemplateBorder") as Style
        };
        border.MouseDown += Border_MouseDown;
        // Every border shares the single BorderContextMenu instance taken from the resources.
        border.ContextMenu = BorderContextMenu;

        if (!IsAnchored)
        {
            AddMoveThumb(border);
        }

        var dropTarget = new DropTarget
        {
            IsDropTarget = true,
            DropChannels = new ObservableCollection<string> { "SourceChannel" },
            DropTargetStyle = Application.Current?.FindResource("RepWindowTemplateHighlightBorder") as Style
        };
        var dragSource = new DragSource
        {
            DragChannels = new ObservableCollection<string> { "WindowChannel" },
            IsDraggable = IsAnchored
        };

        dragSource.Drop += MoveWindowToNewRegion;
        DragDropManager.SetDropTarget(border, dropTarget);
        DragDropManager.SetDragSource(border, dragSource);
        // DragStart replaces the drag visual with a scaled outline built by CreateDragTemplate.
        dragSource.DragStart += DragSource_DragStart;
        return border;
    }

    private void DragSource_DragStart(object sender, DragDropStartEventArgs e)
    {
        // When the drag source is not a Border, the drag template is left as the library set it.
        if (!(((DragDropEventArgs)e).DragSource is Border border))
        {
            return;
        }
        var scale = GetScaleTransformFor(border);
        var dataTemplate = CreateDragTemplate(border, scale);
        ((DragDropEventArgs)e).DragTemplate = dataTemplate;
    }

    /// <summary>
    /// Finds the nearest Viewbox ancestor and returns the ScaleTransform on its first visual child,
    /// where the Viewbox applies its stretch. Any other transform type comes back as null, which
    /// CreateDragTemplate then rejects.
    /// </summary>
    private ScaleTransform GetScaleTransformFor(FrameworkElement border)
    {
        var viewbox = global::Core.Windows.Utility.VisualTreeHelper.TryFindParent<Viewbox>(border) as Viewbox;
        var visual = VisualTreeHelper.GetChild(viewbox, 0);
        return (visual as ContainerVisual).Transform as ScaleTransform;
    }

    private DataTemplate CreateDragTemplate(Border border, ScaleTransform scale)
    {
        ValueGuard.ThrowIfNull(border, nameof(border));
        ValueGuard.ThrowIfNull(scale, nameof(scale));

        var template = new DataTemplate(typeof(Border));
        var borderFrameworkFactory = new FrameworkElementFactory(typeof(Border));
        borderFrameworkFactory.SetValue(Border.BorderBrushProperty, border.BorderBrush);
        borderFrameworkFactory.SetValue(Border.BorderThicknessProperty, border.BorderThickness);
        // Multiplying by the scale gives the on-screen size: a 400 by 200 border under a 0.5 scale
        // yields a 200 by 100 drag outline. Only brush, thickness and size are copied, not the
        // content.
        borderFrameworkFactory.SetValue(HeightProperty, border.ActualHeight * scale.ScaleY);
        borderFrameworkFactory.SetValue(WidthProperty, border.ActualWidth * scale.ScaleX);
        template.VisualTree = borderFrameworkFactory;
        return template;
    }

    private void BuildStartupMenu(FrameworkElement border)
    {
        border.ContextMenu = BorderContextMenu;
    }

    /// <summary>
    /// Default definitions are star sized, so rows and columns share the space equally; with 2 rows
    /// and 3 columns, each cell gets a third of the width and half the height. Zero or negative
    /// counts add no definitions, which leaves the grid as a single cell.
    /// </summary>
    private void UpdateRowColDefinitions(int totalRows, int totalColumns)
    {
        RepWindowTemplateGrid.RowDefinitions.Clear();
        RepWindowTemplateGrid.ColumnDefinitions.Clear();
        for (var i = 0; i < totalRows; i++)
        {
            RepWindowTemplateGrid.RowDefinitions.Add(new RowDefinition());
        }
        for (var i = 0; i < totalColumns; i++)
        {
            RepWindowTemplateGrid.ColumnDefinitions.Add(new ColumnDefinition());
        }
    }

    /// <summary>
    /// Runs only when the sender is a FrameworkElement. Focus moves first, then the border Name is
    /// sent as the command parameter; nothing is sent if no command is bound.
    /// </summary>
    private void Border_MouseDown(object sender, MouseButtonEventArgs e)
    {
        if (sender is FrameworkElement border)
        {
            SetKeyboardFocusToParent();

            // Use the name of the border as the source identity. This means that if the actual window is updated the border must be renamed as well
            SourceSelectedCommand?.Execute(border.Name);
        }
    }

    /// <summary>
    /// Moves keyboard focus to the parent only when it is a FrameworkElement and some element other
    /// than this control holds focus; if nothing is focused or this control is, focus stays where
    /// it is.
    /// </summary>
    private void SetKeyboardFocusToParent()
    {
        var focusedElement = Keyboard.FocusedElement;
        if (focusedElement == null)
        {
            return;
        }

        if (focusedElement.Equals(this))
        {
            return;
        }
        if (!(Parent is FrameworkElement maximizedWindow))
        {
            return;
        }

        _ = Keyboard.Focus(maximizedWindow);
    }

    /// <summary>
    /// Recomputes the view model's scale factors from the grid on every size change, and does
    /// nothing when the DataContext is not a DisplayRegionViewModel.
    /// </summary>
    private void ScaledAdornerGrid_OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        if (!(sender is Grid grid))
        {
            return;
        }

        (DataContext as DisplayRegionViewModel)?.CanvasScaleHelper.SetupScaleFactors(grid);
    }

    #endregion

    /// <summary>
    ///     The context menu that the view keeps among the resources of its adorner border
    /// </summary>
    private ContextMenu BorderContextMenu => (ContextMenu)AdornerOperations.Resources["BorderContextMenu"];
}
