// Stand-in for the Infragistics WPF controls (not served here): the drag-and-drop framework, carried
// out with WPF's own drag and drop. An element given a DragSource starts a drag when the left button
// is pressed and the mouse moves; an element given a DropTarget accepts it when the two share a
// channel (or neither names one), and the source's Drop event is then raised. The drag template is
// kept but not drawn.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Infragistics.DragDrop
{
    public static class DragDropManager
    {
        public static readonly DependencyProperty DragSourceProperty =
            DependencyProperty.RegisterAttached("DragSource", typeof(DragSource), typeof(DragDropManager), new PropertyMetadata(null, OnDragSourceChanged));

        public static readonly DependencyProperty DropTargetProperty =
            DependencyProperty.RegisterAttached("DropTarget", typeof(DropTarget), typeof(DragDropManager), new PropertyMetadata(null, OnDropTargetChanged));

        private static readonly DependencyProperty DragStartPointProperty =
            DependencyProperty.RegisterAttached("DragStartPoint", typeof(Point?), typeof(DragDropManager), new PropertyMetadata(null));

        public static DragSource GetDragSource(DependencyObject element) => (DragSource)element.GetValue(DragSourceProperty);

        public static void SetDragSource(DependencyObject element, DragSource value) => element.SetValue(DragSourceProperty, value);

        public static DropTarget GetDropTarget(DependencyObject element) => (DropTarget)element.GetValue(DropTargetProperty);

        public static void SetDropTarget(DependencyObject element, DropTarget value) => element.SetValue(DropTargetProperty, value);

        private static void OnDragSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is UIElement element))
            {
                return;
            }

            element.PreviewMouseLeftButtonDown -= OnSourceMouseDown;
            element.PreviewMouseMove -= OnSourceMouseMove;
            if (e.NewValue != null)
            {
                element.PreviewMouseLeftButtonDown += OnSourceMouseDown;
                element.PreviewMouseMove += OnSourceMouseMove;
            }
        }

        private static void OnDropTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is UIElement element))
            {
                return;
            }

            element.Drop -= OnTargetDrop;
            element.DragOver -= OnTargetDragOver;
            element.AllowDrop = e.NewValue is DropTarget target && target.IsDropTarget;
            if (e.NewValue != null)
            {
                element.Drop += OnTargetDrop;
                element.DragOver += OnTargetDragOver;
            }
        }

        private static void OnSourceMouseDown(object sender, MouseButtonEventArgs e)
        {
            var element = (UIElement)sender;
            element.SetValue(DragStartPointProperty, e.GetPosition(element));
        }

        private static void OnSourceMouseMove(object sender, MouseEventArgs e)
        {
            var element = (UIElement)sender;
            var start = (Point?)element.GetValue(DragStartPointProperty);
            var source = GetDragSource(element);
            if (e.LeftButton != MouseButtonState.Pressed || start == null || source == null || !source.IsDraggable)
            {
                element.ClearValue(DragStartPointProperty);
                return;
            }

            var offset = e.GetPosition(element) - start.Value;
            if (Math.Abs(offset.X) < SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(offset.Y) < SystemParameters.MinimumVerticalDragDistance)
            {
                return;
            }

            element.ClearValue(DragStartPointProperty);
            var startArgs = new DragDropStartEventArgs(element, null, null);
            source.RaiseDragStart(startArgs);
            if (startArgs.Cancel)
            {
                return;
            }

            System.Windows.DragDrop.DoDragDrop(element, new DataObject(typeof(DragSourceElement), new DragSourceElement(element)), DragDropEffects.Move | DragDropEffects.Copy);
        }

        private static void OnTargetDragOver(object sender, DragEventArgs e)
        {
            var target = GetDropTarget((DependencyObject)sender);
            var sourceElement = (e.Data.GetData(typeof(DragSourceElement)) as DragSourceElement)?.Element;
            var source = sourceElement == null ? null : GetDragSource(sourceElement);
            if (source == null || target == null || !target.IsDropTarget || !ChannelsMatch(source, target))
            {
                e.Effects = DragDropEffects.None;
                e.Handled = true;
            }
        }

        private static void OnTargetDrop(object sender, DragEventArgs e)
        {
            var targetElement = (UIElement)sender;
            var target = GetDropTarget(targetElement);
            var sourceElement = (e.Data.GetData(typeof(DragSourceElement)) as DragSourceElement)?.Element;
            var source = sourceElement == null ? null : GetDragSource(sourceElement);
            if (source == null || target == null || !target.IsDropTarget || !ChannelsMatch(source, target))
            {
                return;
            }

            e.Handled = true;
            source.RaiseDrop(new DropEventArgs(sourceElement, targetElement, e.GetPosition));
        }

        private static bool ChannelsMatch(DragSource source, DropTarget target)
        {
            if (source.DragChannels == null || source.DragChannels.Count == 0 || target.DropChannels == null || target.DropChannels.Count == 0)
            {
                return true;
            }

            return source.DragChannels.Intersect(target.DropChannels).Any();
        }

        private sealed class DragSourceElement
        {
            public DragSourceElement(UIElement element)
            {
                this.Element = element;
            }

            public UIElement Element { get; }
        }
    }

    public class DragSource
    {
        public bool IsDraggable { get; set; } = true;

        public ObservableCollection<string> DragChannels { get; set; } = new ObservableCollection<string>();

        public event EventHandler<DragDropStartEventArgs> DragStart;

        public event EventHandler<DropEventArgs> Drop;

        internal void RaiseDragStart(DragDropStartEventArgs args) => this.DragStart?.Invoke(args.DragSource, args);

        internal void RaiseDrop(DropEventArgs args) => this.Drop?.Invoke(args.DragSource, args);
    }

    public class DropTarget
    {
        public bool IsDropTarget { get; set; } = true;

        public ObservableCollection<string> DropChannels { get; set; } = new ObservableCollection<string>();

        public Style DropTargetStyle { get; set; }
    }

    public class DragDropEventArgs : EventArgs
    {
        private readonly Func<IInputElement, Point> getPosition;

        public DragDropEventArgs(UIElement dragSource, UIElement dropTarget, Func<IInputElement, Point> getPosition)
        {
            this.DragSource = dragSource;
            this.DropTarget = dropTarget;
            this.getPosition = getPosition;
        }

        public UIElement DragSource { get; }

        public UIElement DropTarget { get; }

        public DataTemplate DragTemplate { get; set; }

        public Point GetPosition(UIElement relativeTo) => this.getPosition?.Invoke(relativeTo) ?? Mouse.GetPosition(relativeTo);
    }

    public class DragDropCancelEventArgs : DragDropEventArgs
    {
        public DragDropCancelEventArgs(UIElement dragSource, UIElement dropTarget, Func<IInputElement, Point> getPosition)
            : base(dragSource, dropTarget, getPosition)
        {
        }

        public bool Cancel { get; set; }
    }

    public class DragDropStartEventArgs : DragDropCancelEventArgs
    {
        public DragDropStartEventArgs(UIElement dragSource, UIElement dropTarget, Func<IInputElement, Point> getPosition)
            : base(dragSource, dropTarget, getPosition)
        {
        }
    }

    public class DropEventArgs : DragDropEventArgs
    {
        public DropEventArgs(UIElement dragSource, UIElement dropTarget, Func<IInputElement, Point> getPosition)
            : base(dragSource, dropTarget, getPosition)
        {
        }
    }
}
