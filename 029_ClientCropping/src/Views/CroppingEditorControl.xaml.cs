/*
 * A WPF control that draws a crop rectangle, the Wall, on a canvas over a work area, dims
 * everything outside it, and lets the user resize it with thumbs or move it by dragging. The
 * cropping model is taken from the EditorContext dependency property and mirrored into the Wall,
 * and the Wall follows the model's property changes. Resize and move gestures only change the Wall
 * and record the result in dragRect. When the gesture ends, that rectangle is committed as a
 * ResizeMoveCommand through the context's command manager; if the model rejects it, the Wall snaps
 * back to the model.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Client.Common;
using Client.Common.Commands;
using Client.Common.Enums;
using Client.Common.Helper;
using Client.Common.Model;
using Client.Cropping.Commands;
using Client.Cropping.Exception;
using Client.Cropping.Models;
using Size = System.Windows.Size;
using Rectangle = System.Drawing.Rectangle;
using ICommand = Client.Common.Commands.ICommand;
using Client.Domain.Models;

namespace Client.Cropping.Views
{
    /// <summary>
    /// Interaction logic for CroppingEditorControl.xaml
    /// </summary>
    public partial class CroppingEditorControl : UserControl, IEditorControl
    {
        /// <summary>
        /// The change callback moves event subscriptions from the old context to the new one, so
        /// that a replaced context stops driving this control.
        /// </summary>
        public static readonly DependencyProperty EditorContextProperty =
            DependencyProperty.Register("EditorContext", typeof(ICroppingContext), typeof(CroppingEditorControl),
                new PropertyMetadata(EditorContextPropertyChangedCallback));

        /// <summary>
        /// Computes the resize rectangles. It is given the mouse position when a drag starts and is
        /// re-initialised with the model's minimum size on every drag delta.
        /// </summary>
        private readonly ResizerHelper resizerHelper;
        /// <summary>
        /// The model the Wall currently mirrors, which is null until a context that has one is set.
        /// The handlers that read it assume it is set.
        /// </summary>
        private DesignModeCropping designModeCropping;
        /// <summary>
        /// The pending rectangle in canvas coordinates from the last resize or move step. It is
        /// null when there is nothing to commit, and is cleared after each commit attempt.
        /// </summary>
        private Rect? dragRect;
        /// <summary>
        /// The pointer's offset inside the Wall at the moment the button was pressed. Having a
        /// value means a press on the Wall has not yet been released.
        /// </summary>
        private Point? dragStartOffset;
        /// <summary>
        /// The last clamped pointer position on the canvas. It is compared with the current
        /// position to tell which way each axis moved.
        /// </summary>
        private Point? lastMovePoint;
        /// <summary>
        /// The left and top values below are the last values applied during a move. They are seeded
        /// from the Wall's position at the press, so an axis that never moves keeps its position in
        /// dragRect.
        /// </summary>
        private double moveDesiredLeft;
        private double moveDesiredTop;
        private bool moveInProgress;

        #region Constructor

        public CroppingEditorControl()
        {
            InitializeComponent();

            // Attaches the design-mode adorner to the Wall's adorner layer so that it draws over
            // the Wall.
            DesignModeWallAdorner designModeWallAdorner =
                new DesignModeWallAdorner(Wall, this, new AdornerSizeInfo(4.0, 100.0, 32.0, 4.0));
            AdornerLayer.GetAdornerLayer(Wall).Add(designModeWallAdorner);

            resizerHelper = new ResizerHelper();
        }

        #endregion

        #region Properties

        public ICroppingContext EditorContext
        {
            get { return (ICroppingContext) GetValue(EditorContextProperty); }
            set { SetValue(EditorContextProperty, value); }
        }

        #endregion

        #region Events

        /// <summary>
        /// Unhooks the old context's change event and the old model's PropertyChanged, then hooks
        /// the new ones. If the new context already has a model, the Wall is positioned from it at
        /// once.
        /// </summary>
        private static void EditorContextPropertyChangedCallback(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var control = (CroppingEditorControl) d;
            var oldContext = e.OldValue as ICroppingContext;
            if (oldContext != null)
            {
                oldContext.DesignModeCroppingChanged -= control.OnDesignModeWallChanged;

                if (control.designModeCropping != null)
                {
                    control.designModeCropping.PropertyChanged -= control.DesignModeCroppingOnPropertyChanged;
                    control.designModeCropping = null;
                }
            }

            var newContext = e.NewValue as ICroppingContext;
            if (newContext != null)
            {
                newContext.DesignModeCroppingChanged += control.OnDesignModeWallChanged;

                if (newContext.DesignModeCropping != null)
                {
                    control.designModeCropping = newContext.DesignModeCropping;
                    control.designModeCropping.PropertyChanged += control.DesignModeCroppingOnPropertyChanged;
                    control.PositionWallFromDesignModeWall();
                }
            }
        }

        /// <summary>
        /// Capturing the mouse on the thumb keeps drag events arriving when the pointer leaves the
        /// thumb. The start position, relative to this control, goes to the resizer helper.
        /// </summary>
        public void OnDragStarted(object sender, DragStartedEventArgs e)
        {
            e.Handled = true;

            Thumb thumb = (Thumb) sender;
            thumb.CaptureMouse();

            Point position = GetMousePosition();
            resizerHelper.SetMousePosition(position.X, position.Y);
        }

        public Point GetMousePosition()
        {
            var mousePos = Mouse.GetPosition(this);
            return new Point(mousePos.X, mousePos.Y);
        }

        /// <summary>
        /// Uses the thumb's Tag, which must be a ResizeHandleType, to choose the edges to move and
        /// bounds the result to the work area. With the aspect ratio locked, a false result from
        /// the helper aborts this step and leaves the Wall unchanged. Each edge is then snapped by
        /// the context's scale step and the size is taken from the snapped edges: for example, a
        /// snapped x of 10 and right of 110 give a width of 100.
        /// </summary>
        public void OnDragDelta(object sender, DragDeltaEventArgs e)
        {
            double x = 0;
            double y = 0;
            double right = 0;
            double bottom = 0;

            resizerHelper.Init(designModeCropping.MinWidth, designModeCropping.MinHeight);

            var currentRect = new NordeviaRect(Canvas.GetLeft(Wall), Canvas.GetTop(Wall), Wall.Width, Wall.Height);
            if (designModeCropping.IsAspectRatioLocked)
            {
                if (!resizerHelper.GenerateResizeRectWithAspectRatio(
                    e.HorizontalChange, e.VerticalChange,
                    new Rectangle(0, 0, EditorContext.WorkAreaWidth, EditorContext.WorkAreaHeight),
                    currentRect, (ResizeHandleType) ((Thumb) sender).Tag, designModeCropping.CurrentRatioModel.RatioFactor,
                    GetMousePosition(),
                    out x, out y, out right, out bottom))
                    return;
            }
            else
            {
                resizerHelper.GenerateResizeRectWithoutAspectRatio(e.HorizontalChange, e.VerticalChange,
                    new Rectangle(0, 0, EditorContext.WorkAreaWidth, EditorContext.WorkAreaHeight),
                    currentRect, (ResizeHandleType) ((Thumb) sender).Tag, out x, out y, out right, out bottom);
            }

            x = EditorContext.ScaleStepHorizontally(x);
            y = EditorContext.ScaleStepVertically(y);
            right = EditorContext.ScaleStepHorizontally(right);
            bottom = EditorContext.ScaleStepVertically(bottom);

            var width = right - x;
            var height = bottom - y;
            Wall.Height = height;
            Wall.Width = width;
            Canvas.SetTop(Wall, y);
            Canvas.SetLeft(Wall, x);

            // Records the rectangle for commit on drag completion and redraws the dimmed area
            // around it.
            dragRect = new Rect(x, y, width, height);
            GenerateDimmedBorder(dragRect);
        }

        /// <summary>
        /// Releases the thumb's capture and commits the rectangle built during the drag.
        /// </summary>
        public void OnDragCompleted(object sender, DragCompletedEventArgs e)
        {
            e.Handled = true;
            Thumb thumb = (Thumb) sender;
            thumb.ReleaseMouseCapture();
            ResizeMoveWallToDragRect();
        }

        /// <summary>
        /// Starts a move. The mouse is captured, the grab offset inside the Wall is stored, and the
        /// desired position is seeded from the Wall's current left and top.
        /// </summary>
        private void Wall_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            Wall.CaptureMouse();
            dragStartOffset = e.GetPosition(Wall);
            lastMovePoint = e.GetPosition(WallCanvas);
            moveInProgress = true;
            moveDesiredLeft = Canvas.GetLeft(Wall);
            moveDesiredTop = Canvas.GetTop(Wall);
        }

        /// <summary>
        /// Only Wall events count. While the pointer hovers without capture, the cursor shows
        /// ScrollAll. Movement needs both a recorded press and the left button held down.
        /// </summary>
        private void Wall_OnMouseMove(object sender, MouseEventArgs e)
        {
            FrameworkElement fe = (FrameworkElement) sender;

            if (fe != Wall)
                return;

            if (!fe.IsMouseCaptured)
                Cursor = Cursors.ScrollAll;

            e.Handled = true;
            if (!dragStartOffset.HasValue)
                return;

            if (e.LeftButton != MouseButtonState.Pressed)
                return;

            if (moveInProgress)
            {
                // Skips moves until the canvas has been laid out with a real size.
                if (WallCanvas == null || WallCanvas.ActualHeight <= 1.0 || WallCanvas.ActualWidth <= 1.0)
                    return;

                var currentPos = e.GetPosition(WallCanvas);
                var workAreaCropWidth = EditorContext.WorkAreaWidth;
                var workAreaCropHeight = EditorContext.WorkAreaHeight;

                // The pointer is clamped to the work area. The new left is the pointer minus the
                // grab offset, snapped, then clamped to the range 0 to hMax so the Wall stays
                // inside the canvas. For example, with the pointer at 250, a grab offset of 40, a
                // canvas 800 wide and a crop 300 wide, the left is about 210 and lies within 0 to
                // 500.
                var cx = Math.Min(workAreaCropWidth, Math.Max(0, currentPos.X));
                var cy = Math.Min(workAreaCropHeight, Math.Max(0, currentPos.Y));

                var hMax = (WallCanvas.ActualWidth - designModeCropping.Width);
                var vMax = (WallCanvas.ActualHeight - designModeCropping.Height);

                var pl = EditorContext.ScaleStepHorizontally(cx - dragStartOffset.Value.X);
                var pt = EditorContext.ScaleStepVertically(cy - dragStartOffset.Value.Y);

                // An axis is updated only if the clamped pointer changed on that axis since the
                // last event. Otherwise its previous desired value is kept.
                if (cx > lastMovePoint.Value.X)
                {
                    var tmpPt = pl + designModeCropping.Width - designModeCropping.Width;
                    moveDesiredLeft = Math.Min(hMax, Math.Max(0, tmpPt));
                    Canvas.SetLeft(Wall, moveDesiredLeft);
                }
                else if (cx < lastMovePoint.Value.X)
                {
                    moveDesiredLeft = Math.Min(hMax, Math.Max(0, pl));
                    Canvas.SetLeft(Wall, moveDesiredLeft);
                }

                if (cy > lastMovePoint.Value.Y)
                {
                    var tmpPt = pt + designModeCropping.Height - designModeCropping.Height;
                    moveDesiredTop = Math.Min(vMax, Math.Max(0, tmpPt));
                    Canvas.SetTop(Wall, moveDesiredTop);
                }
                else if (cy < lastMovePoint.Value.Y)
                {
                    moveDesiredTop = Math.Min(vMax, Math.Max(0, pt));
                    Canvas.SetTop(Wall, moveDesiredTop);
                }

                lastMovePoint = new Point(cx, cy);
                // The rectangle keeps the model's size, because moving changes position only.
                dragRect = new Rect(moveDesiredLeft, moveDesiredTop, designModeCropping.Width,
                    designModeCropping.Height);
                GenerateDimmedBorder(dragRect);
            }
        }

        /// <summary>
        /// Always clears the grab offset. It commits only when a move began on the Wall; thumb
        /// resizes are committed in OnDragCompleted.
        /// </summary>
        private void Wall_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement fe = (FrameworkElement) sender;
            dragStartOffset = null;
            if (moveInProgress)
            {
                e.Handled = true;
                fe.ReleaseMouseCapture();
                moveInProgress = false;
                ResizeMoveWallToDragRect();
            }
        }

        private void Wall_OnMouseLeave(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Hand;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// In the designer the overlay is hidden. Otherwise its clip is the work area minus the
        /// crop rectangle, so only the outside is dimmed: a work area of 800 by 600 with a
        /// rectangle at 100,50 sized 300 by 200 dims everything but that region. With no argument,
        /// the model's rectangle is used.
        /// </summary>
        private void GenerateDimmedBorder(Rect? desiredRect = null)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                DimmedBorder.Visibility = Visibility.Hidden;
                return;
            }

            var rect = desiredRect ??
                       new Rect(designModeCropping.X, designModeCropping.Y, designModeCropping.Width,
                           designModeCropping.Height);
            DimmedBorder.Clip = new CombinedGeometry
            {
                GeometryCombineMode = GeometryCombineMode.Exclude,
                Geometry1 =
                    new RectangleGeometry
                    {
                        Rect = new Rect(0, 0, EditorContext.WorkAreaWidth, EditorContext.WorkAreaHeight)
                    },
                Geometry2 =
                    new RectangleGeometry
                    {
                        Rect = rect
                    }
            };
        }


        /// <summary>
        /// Resizes the crop wall to match the rectangle that was generated by a mouse drag.
        /// </summary>
        private void ResizeMoveWallToDragRect()
        {
            // Convert.ToInt32 rounds halves to even, so 10.5 becomes 10 and 11.5 becomes 12. If
            // the command raises InvalidCroppingOperationException, the Wall is reset from the
            // model. The finally block clears dragRect on every path, including the early returns.
            try
            {
                if (!dragRect.HasValue) return;
                if (EditorContext.DesignModeCropping == null) return;

                ICommand resizeMoveCommand = new ResizeMoveCommand(EditorContext.DesignModeCropping,
                    Convert.ToInt32(dragRect.Value.X), Convert.ToInt32(dragRect.Value.Y),
                    Convert.ToInt32(dragRect.Value.Width), Convert.ToInt32(dragRect.Value.Height));
                EditorContext.CommandManager.ExecuteCommand(resizeMoveCommand);
            }
            catch (InvalidCroppingOperationException exception)
            {
                PositionWallFromDesignModeWall();
            }
            finally
            {
                dragRect = null;
            }
        }

        /// <summary>
        /// Position wall from the design mode wall in the context
        /// </summary>
        private void PositionWallFromDesignModeWall()
        {
            // Copies the model's position and size onto the Wall, then redraws the dimmed area to
            // match.
            Canvas.SetLeft(Wall, designModeCropping.X);
            Canvas.SetTop(Wall, designModeCropping.Y);
            Wall.Width = designModeCropping.Width;
            Wall.Height = designModeCropping.Height;

            GenerateDimmedBorder();
        }

        /// <summary>
        /// Unsubscribes from the previous model on the calling thread. Dispatcher.Invoke then runs
        /// the rest synchronously on the UI thread, because it reads the new model and moves UI
        /// elements.
        /// </summary>
        private void OnDesignModeWallChanged(object sender, EventArgs e)
        {
            if (designModeCropping != null)
            {
                designModeCropping.PropertyChanged -= DesignModeCroppingOnPropertyChanged;
            }

            Application.Current.Dispatcher.Invoke(() =>
            {
                this.designModeCropping = EditorContext.DesignModeCropping;
                if (designModeCropping != null)
                {
                    designModeCropping.PropertyChanged += DesignModeCroppingOnPropertyChanged;
                    PositionWallFromDesignModeWall();
                }
            });
        }

        /// <summary>
        /// Each of the four geometry properties updates the matching Wall setting and the dimmed
        /// area. Any other property name is ignored.
        /// </summary>
        private void DesignModeCroppingOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(designModeCropping.X):
                    Canvas.SetLeft(Wall, designModeCropping.X);
                    GenerateDimmedBorder();
                    break;

                case nameof(designModeCropping.Y):
                    Canvas.SetTop(Wall, designModeCropping.Y);
                    GenerateDimmedBorder();
                    break;

                case nameof(designModeCropping.Width):
                    Wall.Width = designModeCropping.Width;
                    GenerateDimmedBorder();
                    break;

                case nameof(designModeCropping.Height):
                    Wall.Height = designModeCropping.Height;
                    GenerateDimmedBorder();
                    break;
            }
        }
        #endregion
    }
}
