/*
 * Converts a domain rectangle of doubles to an integer RectangleDto, using -1 for any infinite
 * coordinate or size.
 */
using Server.Domain.Models;
using Server.WebAPI.Interface.Models.Primitives;
using Core.Utility.Extensions;

namespace Server.WebAPI.Extensions;

public static class DtoExtensions
{
    public static RectangleDto ToRectangleDto(this NordeviaRect nordeviaRect)
    {
        return new RectangleDto
        {
            X = double.IsInfinity(nordeviaRect.X) ? -1 : Convert.ToInt32(nordeviaRect.X),
            Y = double.IsInfinity(nordeviaRect.Y) ? -1 : Convert.ToInt32(nordeviaRect.Y),
            Width = double.IsInfinity(nordeviaRect.Width) ? -1 : Convert.ToInt32(nordeviaRect.Width),
            Height = double.IsInfinity(nordeviaRect.Height) ? -1 : Convert.ToInt32(nordeviaRect.Height),
        };
    }
}
