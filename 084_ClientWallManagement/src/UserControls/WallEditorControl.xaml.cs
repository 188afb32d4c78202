/*
 * Lets the user move and resize one wall rectangle on a canvas, snapping its edges to the editor
 * context's snap field and keeping it inside the server desktop. Thumb drag handlers resize the
 * wall and mouse handlers on the wall move it. Both update only the on-screen Wall and a pending
 * dragRect, then commit it once through a ResizeMoveCommand on the context's command manager. The
 * control follows the context's current design-mode wall and subscribes to its property changes so
 * model edits reposition the view, while a clipped overlay dims everything outside the wall.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Client.Common;
using Client.Common.Enums;
using Client.WallManagement.Annotations;
using Client.WallManagement.Commands.DesignModeWall;
using Client.WallManagement.Enums;
using Client.WallManagement.Exceptions;
using Client.WallManagement.Models;
using Client.WallManagement.Models.DesignTime;
using ICommand = Client.Common.Commands.ICommand;

namespace Client.WallManagement.UserControls
{
    using System.Windows.Documents;

    using Client.Common.Model;

    /// <summary>
    /// Interaction logic for WallEditorControl.xaml
    /// </summary>
    public partial class WallEditorControl 
        : IEditorControl
    {
        /// <summary>
        /// Minimum wall size in canvas units, enforced only by the resize handles in OnDragDelta;
        /// moving never changes size.
        /// </summary>
        private const double MinimumWallHeight = 120;
        private const double MinimumWallWidth = 160;

        #region dependency properties
        /// <summary>
        /// Changing the context moves this control's event subscriptions from the old context and
        /// its wall to the new ones.
        /// </summary>
        public static readonly DependencyProperty EditorContextProperty =
            DependencyProperty.Register
            (
                "EditorContext",
                typeof(IEditorContext),
                typeof(WallEditorControl),
                new PropertyMetadata(EditorContextPropertyChangedCallback)
            );
        public IEditorContext EditorContext
        {
            get { return (IEditorContext)GetValue(EditorContextProperty); }
            set { SetValue(EditorContextProperty, value); }
        }
        #endregion



        #region fields
        /// <summary>
        /// Pointer position relative to the wall at mouse down, so the wall keeps the same grab
        /// point under the cursor; null when no move is active.
        /// </summary>
        private Point? dragStartOffset;
        /// <summary>
        /// Last bounded pointer position on the canvas; comparing against it tells Wall_OnMouseMove
        /// which way each axis is moving.
        /// </summary>
        private Point? lastMovePoint;
        /// <summary>
        /// Pending rectangle from the latest resize or move step, committed on release and then
        /// cleared; null means there is nothing to commit.
        /// </summary>
        private Rect? dragRect;
        private bool moveInProgress;
        /// <summary>
        /// Last snapped position from a move; an axis that did not change on a step keeps its
        /// previous value here.
        /// </summary>
        private double moveDesiredLeft;
        private double moveDesiredTop;
        /// <summary>
        /// Cached model wall whose PropertyChanged this control is subscribed to; replaced whenever
        /// the context reports a new design-mode wall.
        /// </summary>
        private IDesignModeWall designModeWall;
        #endregion



        #region constructor
        public WallEditorControl()
        {
            InitializeComponent();

            if (DesignerProperties.GetIsInDesignMode(this))
            {
                EditorContext = new DesignTimeEditorContext();
            }

            // Add resize adorner
            AdornerLayer.GetAdornerLayer(Wall).Add
            (
                new DesignModeWallAdorner(Wall, this, new AdornerSizeInfo(25, 400, 100, 25))
            );
        }
        #endregion
       


        #region property changed callbacks
        private static void EditorContextPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var editorControl = (WallEditorControl)d;

            // Detach from the old context and its wall first, so a replaced context can no longer
            // drive this control.
            if (e.OldValue is IEditorContext oldEditorContext)
            {
                oldEditorContext.DesignModeWallChanged -= editorControl.OnDesignModeWallChanged;
                if (editorControl.designModeWall != null)
                {
                    editorControl.designModeWall.PropertyChanged -=
                        editorControl.DesignModeWallOnPropertyChanged;
                    editorControl.designModeWall = null;
                }
            }

            if (e.NewValue is IEditorContext newEditorContext)
            {
                newEditorContext.DesignModeWallChanged += editorControl.OnDesignModeWallChanged;
                // The context may not have a wall yet; the DesignModeWallChanged subscription
                // above picks it up later.
                if (newEditorContext.DesignModeWall != null)
                {
                    editorControl.designModeWall = newEditorContext.DesignModeWall;
                    editorControl.designModeWall.PropertyChanged += editorControl.DesignModeWallOnPropertyChanged;

                    editorControl.PositionWallFromDesignModeWall();
                }
            }
        }
        #endregion



        #region event handling
        /// <summary>
        /// Start of drag event handling
        /// </summary>
        /// <param name="sender">object that sent it</param>
        /// <param name="e">event args</param>
        public void OnDragStarted(object sender, DragStartedEventArgs e)
        {
            // Ensure it is not passed to the containing canvas
            e.Handled = true;

            var thumb = (Thumb)sender;
            // Capturing the mouse keeps drag events coming to this thumb even when the pointer
            // leaves it.
            thumb.CaptureMouse();
        }

        /// <summary>
        /// Handle active drag event - update wall coordinates
        /// </summary>
        /// <param name="sender">source</param>
        /// <param name="e">event payload</param>
        public void OnDragDelta(object sender, DragDeltaEventArgs e)
        {
            // Ensure it is not passed to the containing canvas
            e.Handled = true;

            // Each thumb's Tag says which edge or corner it resizes.
            var dragHandleType = (ResizeHandleType)((Thumb)sender).Tag;

            var wallTop = Canvas.GetTop(Wall);
            var wallLeft = Canvas.GetLeft(Wall);

            var wallRight = wallLeft + Wall.Width;
            var wallBottom = wallTop + Wall.Height;

            double newLeft = wallLeft;
            double newTop = wallTop;
            
            double newRight = wallRight;
            double newBottom = wallBottom;

            // Corner handles match a case in both switches, so TopLeft moves both the top and left
            // edges, while Top, Bottom, Left and Right each match only one.
            switch (dragHandleType)
            {
                case ResizeHandleType.Top:
                case ResizeHandleType.TopLeft:
                case ResizeHandleType.TopRight:
                    var newYTop = wallTop + e.VerticalChange;
                    var nearestSnapPointY = EditorContext.SnapField.GetNearestSnapPoint(SnapAxis.Y, newYTop);
                    // The dragged top edge is snapped, then kept at least MinimumWallHeight above
                    // the bottom. Example: top 100, bottom 300, drag down 150 gives 250; if that
                    // snaps to 250, min(180, 250) makes it 180, for a height of 120.
                    newTop = Math.Min(wallBottom - MinimumWallHeight, nearestSnapPointY);
                    break;

                case ResizeHandleType.Bottom:
                case ResizeHandleType.BottomLeft:
                case ResizeHandleType.BottomRight:
                    var newYBottom = wallBottom + e.VerticalChange;
                    var nearestSnapPointYBottom = EditorContext.SnapField.GetNearestSnapPoint(SnapAxis.Y, newYBottom);
                    // Mirrors the top edge: the bottom edge stays at least MinimumWallHeight below
                    // the top.
                    newBottom = Math.Max(wallTop + MinimumWallHeight, nearestSnapPointYBottom);
                    break;
            }

            switch (dragHandleType)
            {
                case ResizeHandleType.TopLeft:
                case ResizeHandleType.BottomLeft:
                case ResizeHandleType.Left:
                    var newXLeft = wallLeft + e.HorizontalChange;
                    var nearestSnapPointX = EditorContext.SnapField.GetNearestSnapPoint(SnapAxis.X, newXLeft);
                    // Same rule across: the left edge stays at least MinimumWallWidth left of the
                    // right edge.
                    newLeft = Math.Min(wallRight - MinimumWallWidth, nearestSnapPointX);
                    break;

                case ResizeHandleType.TopRight:
                case ResizeHandleType.BottomRight:
                case ResizeHandleType.Right:
                    var newXRight = wallRight + e.HorizontalChange;
                    var nearestSnapPointXRight = EditorContext.SnapField.GetNearestSnapPoint(SnapAxis.X, newXRight);
                    newRight = Math.Max(wallLeft + MinimumWallWidth, nearestSnapPointXRight);
                    break;
            }

            // These desktop clamps run after the minimum-size clamps, so when the two disagree the
            // desktop edge wins.
            newTop = Math.Max(0, newTop);
            newLeft = Math.Max(0, newLeft);

            newBottom = Math.Min(EditorContext.ServerTopology.DesktopSize.Height, newBottom);
            newRight = Math.Min(EditorContext.ServerTopology.DesktopSize.Width, newRight);

            var newWidth = newRight - newLeft;
            var newHeight = newBottom - newTop;

            // Only the view changes during the drag; the model changes when the drag completes.
            Wall.Height = newHeight;
            Wall.Width = newWidth;

            Canvas.SetTop(Wall, newTop);
            Canvas.SetLeft(Wall, newLeft);

            // Keeps the pending rectangle for OnDragCompleted and moves the dimmed overlay with
            // it.
            dragRect = new Rect(newLeft, newTop, newWidth, newHeight);
            GenerateDimmedBorder(dragRect);
        }

        /// <summary>
        /// End of drag event handling
        /// </summary>
        /// <param name="sender">object that sent it</param>
        /// <param name="e">event args</param>
        public void OnDragCompleted(object sender, DragCompletedEventArgs e)
        {
            // Ensure it is not passed to the containing canvas
            e.Handled = true;

            var thumb = (Thumb)sender;
            thumb.ReleaseMouseCapture();

            // Commits the final rectangle as a single command rather than once per drag step.
            ResizeMoveWallToDragRect();
        }
        #endregion



        #region drag move
        /// <summary>
        /// Event triggered when left mouse button is down within the target
        /// </summary>
        /// <param name="sender">object raising the event</param>
        /// <param name="e">Event arguments</param>
        private void Wall_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Handled so the canvas underneath does not also react to the press.
            e.Handled = true;

            Wall.CaptureMouse();
            this.dragStartOffset = e.GetPosition(Wall);
            this.lastMovePoint = e.GetPosition(WallCanvas);
            moveInProgress = true;

            // Starting from the current position means an axis the pointer never moves along keeps
            // its current coordinate in dragRect.
            this.moveDesiredLeft = Canvas.GetLeft(Wall);
            this.moveDesiredTop = Canvas.GetTop(Wall);
        }

        /// <summary>
        /// Event triggered when the mouse moves over the target
        /// </summary>
        /// <param name="sender">object raising the event</param>
        /// <param name="e">Event arguments</param>
        private void Wall_OnMouseMove(object sender, MouseEventArgs e)
        {
            var frameworkElement = (FrameworkElement)sender;
         
            // Only events from the Wall element itself drive a move; other senders are ignored.
            if (frameworkElement != Wall)
            {
                return;
            }

            // Without capture the mouse is only hovering, so the cursor shows the wall can be
            // moved.
            if (!frameworkElement.IsMouseCaptured)
            {
                Cursor = Cursors.ScrollAll;
            }
            
            //Handle so mouse down doesn't get forwarded to editor canvas moment starting another drag move
            e.Handled = true;

            // A move step needs both a recorded grab point and the left button still held.
            if (this.dragStartOffset == null || e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            if (!this.moveInProgress)
            {
                return;
            }

            var newWallPosition = e.GetPosition(WallCanvas);

            var maxDesktopWidth = EditorContext.ServerTopology.DesktopSize.Width;
            var maxDesktopHeight = EditorContext.ServerTopology.DesktopSize.Height;

            //make sure our new position isn't outside the wallcanvas
            var newWallPositionXBounded = Math.Min(maxDesktopWidth, Math.Max(0, newWallPosition.X));
            var newWallPositionYBounded = Math.Min(maxDesktopHeight, Math.Max(0, newWallPosition.Y));

            //Our final bound is the max desktop size, the wall cannot snap past this so we also need to subtract width and height in the BothAxes block to stop the wall overlapping the outside edges.
            var maxWallPositionX = WallCanvas.ActualWidth - this.designModeWall.Width;
            var maxWallPositionY = WallCanvas.ActualHeight - this.designModeWall.Height;

            // Subtracting the grab offset turns the pointer position into the wall's desired
            // top-left corner.
            var enteredDesiredPosX = newWallPositionXBounded - dragStartOffset.Value.X;
            var enteredDesiredPosY = newWallPositionYBounded - dragStartOffset.Value.Y;

            //in order to ensure snapping functions correctly for movement in multible axis we need to evaluate them in a if - else block. Otherwise we get inconsistent behvavior with the two snapping movements paying attention to each other.
            if (newWallPositionXBounded > lastMovePoint.Value.X) //X is increasing
            {
                //We are moving along the X axis
                var newWallPositionWithWidth = enteredDesiredPosX + this.designModeWall.Width;
                // Moving right snaps the right edge. Example: pointer 500, grab offset 20, width
                // 300 give left 480 and right edge 780. If 800 is the nearest snap point, the left
                // edge becomes 500. It is then clamped between 0 and the canvas width minus the
                // wall width.
                var snappedX = EditorContext.SnapField.GetNearestSnapPoint(SnapAxis.X, newWallPositionWithWidth) - designModeWall.Width;
                moveDesiredLeft = Math.Min(maxWallPositionX, Math.Max(0, snappedX));
                Canvas.SetLeft(Wall, moveDesiredLeft);
            }
            else if (newWallPositionXBounded < lastMovePoint.Value.X) //X is decreasing
            {
                //Moving along the X axis.
                var snappedX = EditorContext.SnapField.GetNearestSnapPoint(SnapAxis.X, enteredDesiredPosX);
                // Moving left snaps the left edge directly; if X is unchanged neither branch runs
                // and moveDesiredLeft keeps its value.
                moveDesiredLeft = Math.Min(maxWallPositionX, Math.Max(0, snappedX));
                Canvas.SetLeft(Wall, moveDesiredLeft);
            }

            // Y follows the same rule: moving down snaps the bottom edge and moving up snaps the
            // top edge.
            if (newWallPositionYBounded > lastMovePoint.Value.Y) //Y is increasing
            {
                var newWallPositionWithHeight = enteredDesiredPosY + this.designModeWall.Height;
                var snappedY = EditorContext.SnapField.GetNearestSnapPoint(SnapAxis.Y, newWallPositionWithHeight) - designModeWall.Height;
                moveDesiredTop = Math.Min(maxWallPositionY, Math.Max(0, snappedY));
                Canvas.SetTop(Wall, moveDesiredTop);
            }
            else if (newWallPositionYBounded < lastMovePoint.Value.Y) //Y is decreasing
            {
                var snappedY = EditorContext.SnapField.GetNearestSnapPoint(SnapAxis.Y, enteredDesiredPosY);
                moveDesiredTop = Math.Min(maxWallPositionY, Math.Max(0, snappedY));
                Canvas.SetTop(Wall, moveDesiredTop);
            }

            // The bounded point is stored, not the raw one, so the next step judges direction
            // against the same clamped values.
            this.lastMovePoint = new Point(newWallPositionXBounded, newWallPositionYBounded);
            // The rectangle takes its size from the model wall, since a move never changes size.
            this.dragRect = new Rect(this.moveDesiredLeft, this.moveDesiredTop, this.designModeWall.Width, this.designModeWall.Height);
            this.GenerateDimmedBorder(dragRect);
        }

        /// <summary>
        /// Event triggered when left mouse button is up within the target
        /// anywhere within the window
        /// </summary>
        /// <param name="sender">object raising the event</param>
        /// <param name="e">Event arguments</param>
        private void Wall_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var frameworkElement = (FrameworkElement)sender; 
            // Cleared on every release, so a later mouse move cannot continue a finished drag.
            this.dragStartOffset = null;
            
            if (moveInProgress)
            {
                e.Handled = true;
                
                frameworkElement.ReleaseMouseCapture();
                
                this.moveInProgress = false;
                
                // If dragRect has not been set since the last commit, for example after a click
                // without movement, no command is sent.
                this.ResizeMoveWallToDragRect();
            }
        }

        private void Wall_OnMouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the wall restores the hand cursor set over the ScrollAll hover cursor.
            Cursor = Cursors.Hand;
        }
        #endregion

        #region methods
        /// <summary>
        /// Dims the desktop outside the wall, using desiredRect during a drag and otherwise the
        /// model wall's rectangle.
        /// </summary>
        private void GenerateDimmedBorder(Rect? desiredRect = null)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                DimmedBorder.Visibility = Visibility.Hidden;
                return;
            }

            var wallRect = desiredRect ?? new Rect(designModeWall.X, designModeWall.Y, designModeWall.Width, designModeWall.Height);

            // Exclude mode subtracts the wall rectangle from the full desktop rectangle, so the
            // overlay stays visible everywhere except over the wall.
            var cg = new CombinedGeometry();
            cg.GeometryCombineMode = GeometryCombineMode.Exclude;
            cg.Geometry1 = new RectangleGeometry
            {
                Rect = new Rect(0, 0, EditorContext.ServerTopology.DesktopSize.Width, EditorContext.ServerTopology.DesktopSize.Height)
            };
            cg.Geometry2 = new RectangleGeometry
            {
                Rect = wallRect
            };
            DimmedBorder.Clip = cg;
        }
      
        /// <summary>
        /// Sends the pending dragRect to the context's command manager as one ResizeMoveCommand on
        /// the current design-mode wall.
        /// </summary>
        private void ResizeMoveWallToDragRect()
        {
            try
            {
                if (!dragRect.HasValue)
                {
                    return;
                }
                if (EditorContext.DesignModeWall == null) 
                {
                    return;
                }
              
                // Convert.ToInt32 rounds to the nearest integer with ties going to the even one,
                // so 10.5 becomes 10 and 11.5 becomes 12.
                EditorContext.CommandManager.ExecuteCommand
                (
                    new ResizeMoveCommand
                    (
                        EditorContext.DesignModeWall,
                        Convert.ToInt32(dragRect.Value.X),
                        Convert.ToInt32(dragRect.Value.Y),
                        Convert.ToInt32(dragRect.Value.Width),
                        Convert.ToInt32(dragRect.Value.Height)
                    )
                );
            }
            catch (InvalidWallOperationException)
            {
                // If the command rejects the change, the view is reset from the model wall's
                // position and size, undoing the on-screen drag.
                PositionWallFromDesignModeWall();
            }
            finally
            {
                // Runs on every path, including the early returns, so a stale rectangle is never
                // committed by a later release.
                dragRect = null;
            }
        }

        /// <summary>
        /// Copies the model wall's position and size onto the view and redraws the overlay; it
        /// needs designModeWall to be set.
        /// </summary>
        private void PositionWallFromDesignModeWall()
        {
            Canvas.SetLeft(Wall, designModeWall.X);
            Canvas.SetTop(Wall, designModeWall.Y);
            Wall.Width = designModeWall.Width;
            Wall.Height = designModeWall.Height;
            GenerateDimmedBorder();
        }
        #endregion



        #region event handling
        private void OnDesignModeWallChanged(object sender, EventArgs e)
        {
            if (designModeWall != null)
            {
                // Unsubscribes before the wall is swapped, so the old wall can no longer move the
                // view.
                this.designModeWall.PropertyChanged -= this.DesignModeWallOnPropertyChanged;
            }

            // Dispatcher.Invoke runs this block synchronously on the application's UI thread,
            // which owns Wall and the canvas.
            Application.Current.Dispatcher.Invoke
            (
                () =>
                {
                    designModeWall = EditorContext.DesignModeWall;
                    if (designModeWall != null)
                    {
                        designModeWall.PropertyChanged += DesignModeWallOnPropertyChanged;
                        PositionWallFromDesignModeWall();
                    }
                }
            );
        }

        private void DesignModeWallOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each model property updates one view dimension and redraws the overlay; other
            // property names are ignored.
            switch (e.PropertyName)
            {
                case nameof(IDesignModeWall.X):
                    Canvas.SetLeft(Wall, designModeWall.X);
                    GenerateDimmedBorder();
                    break;

                case nameof(IDesignModeWall.Y):
                    Canvas.SetTop(Wall, designModeWall.Y);
                    GenerateDimmedBorder();
                    break;

                case nameof(IDesignModeWall.Width):
                    Wall.Width = designModeWall.Width;
                    GenerateDimmedBorder();
                    break;

                case nameof(IDesignModeWall.Height):
                    Wall.Height = designModeWall.Height;
                    GenerateDimmedBorder();
                    break;
            }
        }
        #endregion
    }
}
