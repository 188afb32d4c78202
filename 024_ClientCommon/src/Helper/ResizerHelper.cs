using System;
using System.Windows;
using Client.Common.Enums;
using Client.Domain.Models;

namespace Client.Common.Helper
{
    public class ResizerHelper
    {
        private int minWidth;
        private int minHeight;

        //Used to track change in mouse position from previous iteration of resizing
        private static Point mousePoint;

        public void Init(int minWidth, int minHeight)
        {
            this.minWidth = minWidth;
            this.minHeight = minHeight;
        }

        public void SetMousePosition(double x, double y)
        {
            mousePoint = new Point(x, y);
        }
        
        public void UpdateMinSize(int minWidth, int minHeight)
        {
            this.minWidth = minWidth;
            this.minHeight = minHeight;
        }


        /// <summary>
        /// This method will calculate the <paramref name="desiredLeft",<paramref name="desiredTop">
        /// <paramref name="desiredRight">,<paramref name="desiredBottom"> values of the <see cref="NordeviaWindow"/>
        /// being resized using the allowed work area, the rectangle/coords of the windows, the type of ResizeHandle being interacted with
        /// and a mouse drag delta as <paramref name="horizontalChange"> and <paramref name="verticalChange"> 
        /// </summary>
        public void GenerateResizeRectWithoutAspectRatio(double horizontalChange, double verticalChange,
            System.Drawing.Rectangle nordeviaWorkingArea, NordeviaRect windowRect, ResizeHandleType resizeHandleType,
            out double desiredLeft, out double desiredTop, out double desiredRight, out double desiredBottom)
        {
            var existingLeft = windowRect.Left;
            var existingRight = windowRect.Right;
            var existingTop = windowRect.Top;
            var existingBottom = windowRect.Bottom;

            desiredLeft = existingLeft;
            desiredTop = existingTop;
            desiredRight = existingRight;
            desiredBottom = existingBottom;


            switch (resizeHandleType)
            {
                case ResizeHandleType.TopLeft:
                case ResizeHandleType.TopRight:
                case ResizeHandleType.Top:
                    var newTop = existingTop + verticalChange;
                    var maxTop = existingBottom - minHeight; //Window height not allowed < minHeight
                    desiredTop = Math.Min(maxTop, newTop);
                    break;
                case ResizeHandleType.BottomRight:
                case ResizeHandleType.BottomLeft:
                case ResizeHandleType.Bottom:
                    var newBottom = existingBottom + verticalChange;
                    var minBottom = existingTop + minHeight; //Window height not allowed < minHeight
                    desiredBottom = Math.Max(minBottom, newBottom);
                    break;
            }

            switch (resizeHandleType)
            {
                case ResizeHandleType.TopLeft:
                case ResizeHandleType.BottomLeft:
                case ResizeHandleType.Left:
                    var newLeft = existingLeft + horizontalChange;
                    var maxLeft = existingRight - minWidth; //Window width not allowed < minWidth
                    desiredLeft = Math.Min(maxLeft, newLeft);
                    break;
                case ResizeHandleType.TopRight:
                case ResizeHandleType.BottomRight:
                case ResizeHandleType.Right:
                    var newRight = existingRight + horizontalChange;
                    var minRight = existingLeft + minWidth; //Window width not allowed < minWidth
                    desiredRight = Math.Max(minRight, newRight);
                    break;
            }

            //Check desired rectangle does not exceed WorkAreaRectangle
            desiredTop = Math.Max(0, desiredTop);
            desiredLeft = Math.Max(0, desiredLeft);

            desiredBottom = Math.Min(nordeviaWorkingArea.Bottom, desiredBottom);
            desiredRight = Math.Min(nordeviaWorkingArea.Right, desiredRight);
        }

        /// <summary>
        /// This method will calculate the <paramref name="desiredLeft",<paramref name="desiredTop">
        /// <paramref name="desiredRight">,<paramref name="desiredBottom"> values of the <see cref="NordeviaWindow"/>
        /// being resized using <paramref name="ratio"> the allowed work area, the rectangle/coords of the windows, 
        /// the type of ResizeHandle being interacted with, a mouse drag delta as <paramref name="horizontalChange">
        /// and <paramref name="verticalChange"> and absolute mouse location as <paramref name="newMousePosition">.
        /// To prevent large jumps when doing resizing drags near the aspect ratio of 1, resizing can use absolute mouse
        /// positioning by determining whether mouse has moved more horizontally or vertically.
        /// Consecutive iterations of this resizing method will then either follow
        /// mouse horizontally if it is moving mainly
        /// in this direction or vertically if mainly in this direction. This will allow a "free drag feel" with good aspect ratio
        /// maintenance.
        /// </summary>
        public bool GenerateResizeRectWithAspectRatio(double horizontalChange, double verticalChange,
            System.Drawing.Rectangle nordeviaWorkingArea, NordeviaRect windowRect, ResizeHandleType resizeHandleType,
            double ratio, Point newMousePosition,
            out double desiredLeft, out double desiredTop, out double desiredRight, out double desiredBottom)
        {
            var existingLeft = windowRect.Left;
            var existingRight = windowRect.Right;
            var existingTop = windowRect.Top;
            var existingBottom = windowRect.Bottom;

            desiredLeft = existingLeft;
            desiredTop = existingTop;
            desiredRight = existingRight;
            desiredBottom = existingBottom;

            switch (resizeHandleType)
            {
                case ResizeHandleType.BottomLeft:
                    //   --------------------------<-MaxTop
                    //       |                 |
                    //       |                 |
                    //       | BottomLeft      |
                    //       --x----------------< MaxRight
                    //         \
                    //          op

                    //   ---------
                    //  | X       |
                    //  |         |
                    //  |X        |
                    //  --x------<MinRight

                    double maxTop = existingTop + minHeight;
                    double minRight = existingRight - minWidth;

                    //Will use either top or left handle as the one driving the resizing by contrasting relative update
                    //to change in horizontal and vertical  mouse movement.

                    desiredBottom = existingBottom;
                    desiredLeft = existingLeft;

                    double successBottom = desiredBottom;
                    double successLeft = desiredLeft;
                    var changeYAsUsed = mousePoint.Y - newMousePosition.Y;
                    var changeXAsUsed = mousePoint.X - newMousePosition.X;

                    if (Math.Abs(mousePoint.X - newMousePosition.X) < Math.Abs(mousePoint.Y - newMousePosition.Y))
                    {
                        //More vertical mouse movement, follow vertically

                        var newBottom = existingBottom - changeYAsUsed;
                        desiredBottom = Math.Max(maxTop, newBottom);

                        //Check desired rectangle does not exceed WorkAreaRectangle
                        desiredBottom = Math.Min(nordeviaWorkingArea.Bottom, desiredBottom);


                        if (!MoveDownScaleLeft(existingTop, existingRight, desiredBottom, nordeviaWorkingArea,
                                ratio,
                                out successBottom,
                                out successLeft))
                            return false;
                    }
                    else
                    {
                        //More horizontal mouse movement, follow horizontally

                        var newLeft = existingLeft - changeXAsUsed;
                        desiredLeft = Math.Min(minRight, newLeft);
                        desiredLeft = Math.Max(0, desiredLeft);

                        if (!MoveLeftScaleDown(existingTop, existingRight, desiredLeft, nordeviaWorkingArea,
                                ratio,
                                out successBottom,
                                out successLeft)) return false;
                    }

                    desiredBottom = successBottom;
                    desiredLeft = successLeft;
                    mousePoint = newMousePosition;
                    break;
                case ResizeHandleType.TopLeft:
                    //   ---------
                    // | --x-----< MinRight 
                    // | | BottomLeft (fixed) 
                    // | | 
                    // | |X         
                    // | --x------<MaxTop
                    // |/
                    // o

                    //   -------------------< MinRight 
                    //     |               | 
                    //     | BottomLeft    | 
                    //     | (fixed)       | 
                    //     --x-------------< MaxTop

                    double minTop = existingBottom - minHeight;
                    minRight = existingRight - minWidth;

                    //Will use either top or left handle as the one driving the resizing by contrasting relative update
                    //to change in horizontal and vertical  mouse movement.

                    desiredBottom = existingBottom;
                    desiredLeft = existingLeft;

                    var successTop = desiredTop;
                    successLeft = desiredLeft;

                    changeYAsUsed = mousePoint.Y - newMousePosition.Y;
                    changeXAsUsed = mousePoint.X - newMousePosition.X;


                    if (Math.Abs(mousePoint.X - newMousePosition.X) <
                        Math.Abs(mousePoint.Y - newMousePosition.Y))
                    {
                        //More vertical mouse movement, follow vertically   


                        var newTop = existingTop - changeYAsUsed;
                        desiredTop = Math.Min(minTop, newTop);
                        desiredTop = Math.Max(0, desiredTop);

                        if (!MoveUpScaleLeft(existingBottom, existingRight, desiredTop, ratio,
                                out successTop,
                                out successLeft))
                            return false;
                    }
                    else
                    {
                        //More horizontal mouse movement, follow horizontally
                        var newLeft = existingLeft - changeXAsUsed;
                        desiredLeft = Math.Min(minRight, newLeft);
                        desiredLeft = Math.Max(0, desiredLeft);


                        if (!MoveLeftScaleUp(existingBottom, existingRight, desiredLeft, ratio,
                                out successTop, out successLeft)) return false;
                    }

                    desiredTop = successTop;
                    desiredLeft = successLeft;
                    mousePoint = newMousePosition;
                    break;
                case ResizeHandleType.TopRight:

                    //   --<MaxRight
                    // | |X        |
                    // | |         |
                    // | |X        |
                    // | --x------<MinTop
                    // |
                    // o

                    //   --x------<MaxTop
                    // | | TopRight 
                    // | | (fixed) 
                    // | | 
                    // | |X   
                    // | --x------<MinBottom
                    // |
                    // o


                    minTop = existingBottom - minHeight;
                    int maxRight = nordeviaWorkingArea.Right;

                    //Will use either top or left handle as the one driving the resizing by contrasting relative update
                    //to change in horizontal and vertical  mouse movement.

                    desiredBottom = existingBottom;
                    desiredLeft = existingLeft;

                    successTop = desiredTop;
                    var successRight = desiredRight;

                    changeYAsUsed = mousePoint.Y - newMousePosition.Y;
                    changeXAsUsed = mousePoint.X - newMousePosition.X;


                    if (Math.Abs(mousePoint.X - newMousePosition.X) <
                        Math.Abs(mousePoint.Y - newMousePosition.Y))
                    {
                        //More vertical mouse movement, follow vertically


                        var newTop = existingTop - changeYAsUsed;


                        desiredTop = Math.Min(minTop, newTop);
                        desiredTop = Math.Max(0, desiredTop);


                        if (!MoveUpScaleRight(existingBottom, existingLeft, desiredTop, nordeviaWorkingArea,
                                ratio,
                                out successTop, out successRight)) return false;
                    }
                    else
                    {
                        //More horizontal mouse movement, follow horizontally
                        var newRight = existingRight - changeXAsUsed;
                        desiredRight = Math.Min(maxRight, newRight);
                        desiredRight = Math.Max(existingLeft + minWidth, desiredRight);

                        if (!MoveRightScaleUp(existingBottom, existingLeft, desiredRight, nordeviaWorkingArea,
                                ratio,
                                out successTop,
                                out successRight)) return false;
                    }

                    desiredTop = successTop;
                    desiredRight = successRight;
                    mousePoint = newMousePosition;
                    break;
                case ResizeHandleType.BottomRight:
                    //   --------<MaxBottom
                    //   |    o/
                    // | |     |
                    // | |     |
                    // | |     |
                    // | --x--X< MinRight
                    // |
                    // o


                    //   --x--X< MaxRight
                    // | |     | BottomRight
                    // | |     | (fixed)
                    // | --x---< MinBottom
                    // |
                    // o


                    maxTop = existingTop + minHeight;
                    maxRight = nordeviaWorkingArea.Right;


                    //Will use either top or left handle as the one driving the resizing by contrasting relative update
                    //to change in horizontal and vertical  mouse movement.

                    desiredBottom = existingBottom;
                    desiredRight = existingRight;

                    successBottom = desiredBottom;
                    successRight = desiredRight;

                    changeYAsUsed = mousePoint.Y - newMousePosition.Y;
                    changeXAsUsed = mousePoint.X - newMousePosition.X;


                    if (Math.Abs(mousePoint.X - newMousePosition.X) <
                        Math.Abs(mousePoint.Y - newMousePosition.Y))
                    {
                        //More vertical mouse movement, follow vertically

                        var newBottom = existingBottom - changeYAsUsed;
                        desiredBottom = Math.Max(maxTop, newBottom);
                        desiredBottom = Math.Min(nordeviaWorkingArea.Bottom, desiredBottom);


                        if (!MoveDownScaleRight(existingTop, existingLeft, desiredBottom, nordeviaWorkingArea,
                                ratio,
                                out successBottom,
                                out successRight)) return false;
                    }
                    else
                    {
                        //More horizontal mouse movement, follow horizontally

                        var newRight = existingRight - changeXAsUsed;
                        desiredRight = Math.Min(maxRight, newRight);
                        desiredRight = Math.Max(existingLeft + minWidth, desiredRight);

                        if (!MoveRightScaleDown(existingTop, existingLeft, desiredRight, nordeviaWorkingArea,
                                ratio,
                                out successBottom,
                                out successRight)) return false;
                    }

                    desiredBottom = successBottom;
                    desiredRight = successRight;
                    mousePoint = newMousePosition;
                    break;

                //Sides

                case ResizeHandleType.Left:
                {
                    //Apply same methodology as bottom left to ensure window down scales up with Y > X

                    //Move lefthand to desired value, capping at MaxLeft (Right - Width Min)
                    var newLeft = existingLeft + horizontalChange;
                    desiredLeft = Math.Min(existingRight - minWidth, newLeft);
                    //Don't allow negative left
                    desiredLeft = Math.Max(0, desiredLeft);

                    //Move left.Compare left expected change to top expected change after ratio scaling
                    successBottom = desiredBottom;
                    successLeft = desiredLeft;

                    if (!MoveLeftScaleDown(existingTop, existingRight, desiredLeft, nordeviaWorkingArea, ratio,
                            out successBottom,
                            out successLeft))
                        return false;

                    desiredBottom = successBottom;
                    desiredLeft = successLeft;
                    break;
                }
                case ResizeHandleType.Top:
                {
                    //Apply same methodology as bottom left to ensure window down scales up with Y > X
                    //  ---
                    // |   |
                    // | XX| *should scale up to right
                    // |   |
                    //  ---

                    //Move top to desired value, capping at MaxTop (Bottom - Height Min)
                    var newTop = existingTop + verticalChange;
                    desiredTop = Math.Min(existingBottom - minHeight, newTop);
                    //Don't allow negative top
                    desiredTop = Math.Max(0, desiredTop); //negative top!

                    //Assume bottomleft fixed
                    successTop = desiredTop;
                    successRight = desiredRight;

                    if (!MoveUpScaleRight(existingBottom, existingLeft, desiredTop, nordeviaWorkingArea, ratio,
                            out successTop,
                            out successRight))
                        return false;

                    desiredTop = successTop;
                    desiredRight = successRight;
                    break;
                }
                case ResizeHandleType.Bottom:
                {
                    //Apply same methodology as bottom left to ensure window down scales up with Y > X


                    //Move bottom to desired value, capping at MaxBottom (Top + Height Min)
                    var newBottom = existingBottom + verticalChange;
                    desiredBottom = Math.Max(existingTop + minHeight, newBottom);
                    //Don't allow exceeding WA bottom
                    desiredBottom = Math.Min(nordeviaWorkingArea.Bottom, desiredBottom);


                    successBottom = desiredBottom;
                    successRight = desiredRight;


                    if (!MoveDownScaleRight(existingTop, existingLeft, desiredBottom, nordeviaWorkingArea, ratio,
                            out successBottom,
                            out successRight)) return false;


                    desiredBottom = successBottom;
                    desiredRight = successRight;
                    break;
                }

                case ResizeHandleType.Right:
                {
                    //Apply same methodology as bottom left to ensure window down scales up with Y > X

                    //   -----------------
                    // |                  |
                    // |XX                |
                    // |XX                |
                    // |XX                |
                    // |XX                |
                    // |X                 |
                    // | *should scale up to bottom (XX)
                    // |                  |
                    //   -----------------

                    //Move right to desired value, capping at MaxRight (Left + Width Min)
                    var newRight = existingRight + horizontalChange;
                    desiredRight = Math.Max(existingLeft + minWidth, newRight);
                    //Don't allow exceeding WA right
                    desiredRight = Math.Min(nordeviaWorkingArea.Right, desiredRight);

                    successBottom = desiredBottom;
                    successRight = desiredRight;

                    if (!MoveRightScaleDown(existingTop, existingLeft, desiredRight, nordeviaWorkingArea, ratio,
                            out successBottom,
                            out successRight))
                        return false;

                    desiredBottom = successBottom;
                    desiredRight = successRight;
                    break;
                }
            }
            return true;
        }


        #region Move Methods For 4 Window Boundaries

        private bool MoveUpScaleLeft(double existingBottom, double existingRight, double newTop,
            double ratio, out double desiredTop, out double desiredLeft)
        {
            desiredTop = newTop;
            var maxTop = existingBottom - minHeight;

            //Change in Y * ratio
            var changeY = (existingBottom - desiredTop) * ratio;
            desiredLeft = existingRight - changeY;

            //Check desiredLeft change is allowed
            if (changeY < minWidth)
            {
                desiredLeft = existingRight - minWidth;
                desiredTop = existingBottom - minWidth / ratio;
                if (desiredTop > maxTop || desiredTop < 0) return false;
            }

            if (existingRight - changeY < 0)
            {
                desiredLeft = 0;
                desiredTop = existingBottom - existingRight / ratio;
                if (desiredTop > maxTop || desiredTop < 0) return false;
            }

            return true; //As desired values accepted
        }

        private bool MoveLeftScaleUp(double existingBottom, double existingRight, double newLeft,
            double ratio, out double desiredTop, out double desiredLeft)
        {
            desiredLeft = newLeft;
            var maxLeft = existingRight - minWidth;
            //Change in X / ratio
            var changeX = (existingRight - desiredLeft) / ratio;

            desiredTop = existingBottom - changeX;

            //Check MinimumTop not broken
            if (changeX < minHeight)
            {
                desiredTop = existingBottom - minHeight;
                desiredLeft = existingRight - minHeight * ratio;
                if (desiredLeft > maxLeft || desiredLeft < 0) return false;
            }

            if (existingBottom - changeX < 0)
            {
                desiredTop = 0;
                desiredLeft = existingRight - existingBottom * ratio;

                if (desiredLeft > maxLeft || desiredLeft < 0) return false;
            }

            return true; //As desired values accepted
        }

        private bool MoveDownScaleLeft(double existingTop, double existingRight, double newBottom,
            System.Drawing.Rectangle nordeviaWorkingArea, double ratio, out double desiredBottom, out double desiredLeft)
        {
            desiredBottom = newBottom;
            var minTop = existingTop + minHeight;

            //Change in Y * ratio
            var changeY = (desiredBottom - existingTop) * ratio;
            desiredLeft = existingRight - changeY;

            //Check desiredLeft change is allowed
            if (changeY < minWidth)
            {
                desiredLeft = existingRight - minWidth;
                desiredBottom = existingTop + minWidth / ratio;

                if (desiredBottom < minTop || desiredBottom > nordeviaWorkingArea.Bottom) return false;
            }

            if (existingRight - changeY < 0)
            {
                desiredLeft = 0;
                desiredBottom = existingTop + existingRight / ratio;

                if (desiredBottom < minTop || desiredBottom > nordeviaWorkingArea.Bottom) return false;
            }

            return true; //As desired values accepted
        }

        private bool MoveLeftScaleDown(double existingTop, double existingRight, double newLeft,
            System.Drawing.Rectangle nordeviaWorkingArea, double ratio, out double desiredBottom,
            out double desiredLeft)
        {
            desiredLeft = newLeft;
            //Change in X / ratio
            var maxLeft = existingRight - minWidth;
            var changeX = (existingRight - desiredLeft) / ratio;

            desiredBottom = existingTop + changeX;
            //Check change in Top is allowed
            if (changeX < minHeight)
            {
                desiredBottom = existingTop + minHeight;
                desiredLeft = existingRight - minHeight * ratio;

                if (desiredLeft > maxLeft || desiredLeft < 0) return false;
            }

            if (existingTop + changeX > nordeviaWorkingArea.Bottom)
            {
                desiredBottom = nordeviaWorkingArea.Bottom;
                desiredLeft = existingRight - (nordeviaWorkingArea.Bottom - existingTop) * ratio;

                if (desiredLeft > maxLeft || desiredLeft < 0) return false;
            }

            return true; //As desired values accepted
        }


        private bool MoveUpScaleRight(double existingBottom, double existingLeft, double newTop,
            System.Drawing.Rectangle nordeviaWorkingArea, double ratio, out double desiredTop, out double desiredRight)
        {
            desiredTop = newTop;
            var maxTop = existingBottom - minHeight;
            var minRight = existingLeft + minWidth;

            //Change in Y * ratio
            var changeY = (existingBottom - desiredTop) * ratio;
            desiredRight = existingLeft + changeY;

            //Check changeY is acceptable
            if (changeY < minWidth)
            {
                desiredRight = minRight;
                desiredTop = existingBottom - minWidth / ratio;
                if (desiredTop > maxTop || desiredTop < 0) return false;
            }

            if (changeY + existingLeft > nordeviaWorkingArea.Right)
            {
                desiredRight = nordeviaWorkingArea.Right;
                desiredTop = existingBottom - (nordeviaWorkingArea.Right - existingLeft) / ratio;
                if (desiredTop > maxTop || desiredTop < 0) return false;
            }

            return true; //As desired values accepted
        }

        private bool MoveDownScaleRight(double existingTop, double existingLeft, double newBottom,
            System.Drawing.Rectangle nordeviaWorkingArea, double ratio, out double desiredBottom, out double desiredRight)
        {
            desiredBottom = newBottom;
            var minTop = existingTop + minHeight;
            //Width Left allowed not changed
            var minRight = existingLeft + minWidth;

            //Change in Y * ratio
            var changeY = (desiredBottom - existingTop) * ratio;
            desiredRight = existingLeft + changeY;

            //Check change in Y is possible (accounting for width constraints)
            if (changeY < minWidth)
            {
                desiredRight = minRight;
                desiredBottom = existingTop + minWidth / ratio;
                if (desiredBottom < minTop || desiredBottom > nordeviaWorkingArea.Bottom) return false;
            }

            if (changeY + existingLeft > nordeviaWorkingArea.Right)
            {
                desiredRight = nordeviaWorkingArea.Right;
                desiredBottom = existingTop + (nordeviaWorkingArea.Right - existingLeft) / ratio;
                if (desiredBottom < minTop || desiredBottom > nordeviaWorkingArea.Bottom) return false;
            }

            return true; //As desired values accepted
        }

        private bool MoveRightScaleDown(double existingTop, double existingLeft, double newRight,
            System.Drawing.Rectangle nordeviaWorkingArea, double ratio, out double desiredBottom, out double desiredRight)
        {
            desiredRight = newRight;

            //WidthMin
            var minRight = existingLeft + minWidth;
            //Change in X / ratio
            var changeX = (desiredRight - existingLeft) / ratio;

            desiredBottom = existingTop + changeX;
            //Check change in Top is allowed
            if (changeX < minHeight)
            {
                desiredBottom = existingTop + minHeight;
                desiredRight = existingLeft + minHeight * ratio;

                if (desiredRight > nordeviaWorkingArea.Right || desiredRight < minRight) return false;
            }

            if (existingTop + changeX > nordeviaWorkingArea.Bottom)
            {
                desiredBottom = nordeviaWorkingArea.Bottom;
                desiredRight = existingLeft + (nordeviaWorkingArea.Bottom - existingTop) * ratio;

                if (desiredRight > nordeviaWorkingArea.Right || desiredRight < minRight) return false;
            }


            return true; //As desired values accepted
        }


        private bool MoveRightScaleUp(double existingBottom, double existingLeft, double newRight,
            System.Drawing.Rectangle nordeviaWorkingArea, double ratio, out double desiredTop, out double desiredRight)
        {
            desiredRight = newRight;
            //WidthMin
            var minRight = existingLeft + minWidth;
            //Change in X / ratio
            var changeX = (desiredRight - existingLeft) / ratio;

            desiredTop = existingBottom - changeX;
            //Check MinimumTop not broken
            if (changeX < minHeight)
            {
                desiredTop = existingBottom - minHeight;
                desiredRight = existingLeft + minHeight * ratio;

                //Check desiredRight change allowed
                if (desiredRight > nordeviaWorkingArea.Right || desiredRight < minRight) return false;
            }

            if (existingBottom - changeX < 0)
            {
                desiredTop = 0;
                desiredRight = existingLeft + existingBottom * ratio;

                //Check desiredRight change allowed
                if (desiredRight > nordeviaWorkingArea.Right || desiredRight < minRight) return false;
            }


            return true; //As desired values accepted
        }

        #endregion
    }
}
