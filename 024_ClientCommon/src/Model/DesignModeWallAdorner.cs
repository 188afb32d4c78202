using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using Client.Common.Enums;

namespace Client.Common.Model
{
    /// <summary>
    /// Puts a resize handle on each corner and side of an element. Each handle carries its
    /// ResizeHandleType as Tag and hands its drags to the editor control.
    /// </summary>
    public class DesignModeWallAdorner : Adorner
    {
        private readonly VisualCollection visuals;
        private readonly AdornerSizeInfo sizeInfo;

        public DesignModeWallAdorner(UIElement adornedElement, IEditorControl editorControl, AdornerSizeInfo sizeInfo)
            : base(adornedElement)
        {
            this.sizeInfo = sizeInfo;
            visuals = new VisualCollection(this);
            foreach (ResizeHandleType handleType in Enum.GetValues(typeof(ResizeHandleType)))
            {
                var thumb = new Thumb { Tag = handleType, Cursor = GetCursor(handleType) };
                thumb.DragStarted += editorControl.OnDragStarted;
                thumb.DragDelta += editorControl.OnDragDelta;
                thumb.DragCompleted += editorControl.OnDragCompleted;
                visuals.Add(thumb);
            }
        }

        protected override int VisualChildrenCount => visuals.Count;

        protected override Visual GetVisualChild(int index) => visuals[index];

        protected override Size ArrangeOverride(Size finalSize)
        {
            var width = AdornedElement.RenderSize.Width;
            var height = AdornedElement.RenderSize.Height;
            var corner = sizeInfo.CornerSize;
            var thickness = sizeInfo.SideThickness;
            var horizontalLength = Math.Max(sizeInfo.MinSideLength, Math.Min(sizeInfo.MaxSideLength, width / 3));
            var verticalLength = Math.Max(sizeInfo.MinSideLength, Math.Min(sizeInfo.MaxSideLength, height / 3));

            foreach (Thumb thumb in visuals)
            {
                Rect rect;
                switch ((ResizeHandleType)thumb.Tag)
                {
                    case ResizeHandleType.TopLeft:
                        rect = new Rect(-corner / 2, -corner / 2, corner, corner);
                        break;
                    case ResizeHandleType.TopRight:
                        rect = new Rect(width - corner / 2, -corner / 2, corner, corner);
                        break;
                    case ResizeHandleType.BottomRight:
                        rect = new Rect(width - corner / 2, height - corner / 2, corner, corner);
                        break;
                    case ResizeHandleType.BottomLeft:
                        rect = new Rect(-corner / 2, height - corner / 2, corner, corner);
                        break;
                    case ResizeHandleType.Left:
                        rect = new Rect(-thickness / 2, (height - verticalLength) / 2, thickness, verticalLength);
                        break;
                    case ResizeHandleType.Right:
                        rect = new Rect(width - thickness / 2, (height - verticalLength) / 2, thickness, verticalLength);
                        break;
                    case ResizeHandleType.Top:
                        rect = new Rect((width - horizontalLength) / 2, -thickness / 2, horizontalLength, thickness);
                        break;
                    default:
                        rect = new Rect((width - horizontalLength) / 2, height - thickness / 2, horizontalLength, thickness);
                        break;
                }

                thumb.Arrange(rect);
            }

            return finalSize;
        }

        private static System.Windows.Input.Cursor GetCursor(ResizeHandleType handleType)
        {
            switch (handleType)
            {
                case ResizeHandleType.TopLeft:
                case ResizeHandleType.BottomRight:
                    return System.Windows.Input.Cursors.SizeNWSE;
                case ResizeHandleType.TopRight:
                case ResizeHandleType.BottomLeft:
                    return System.Windows.Input.Cursors.SizeNESW;
                case ResizeHandleType.Left:
                case ResizeHandleType.Right:
                    return System.Windows.Input.Cursors.SizeWE;
                default:
                    return System.Windows.Input.Cursors.SizeNS;
            }
        }
    }
}
