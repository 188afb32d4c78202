/*
 * Gives the rectangle a window should move to; the rectangle is Required.
 */
using Server.WebAPI.Interface.Models.Primitives;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class ChangeWindowPositionRequest
    {
        [Required]
        public RectangleDto Position { get; set; }
    }
}
