/*
 * Converts a NordeviaRect into the WallServer RectangleDto used by the web API, turning each
 * coordinate and dimension into an int.
 */
using System;
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.Extensions
{
    public static class DtoExtensions
    {

        public static RectangleDto ToRectangleDto(this NordeviaRect nordeviaRect)
        {
            // If the source values are floating point, Convert.ToInt32 rounds half to even. For
            // example, 2.5 becomes 2 and 3.5 becomes 4. Values outside the int range throw
            // OverflowException.
            return new RectangleDto
            {
                X = Convert.ToInt32(nordeviaRect.X),
                Y = Convert.ToInt32(nordeviaRect.Y),
                Width = Convert.ToInt32(nordeviaRect.Width),
                Height = Convert.ToInt32(nordeviaRect.Height)
            };
        }

    }
}
