/*
 * Carries the z-order position a window should be moved to.
 */
using Server.WebAPI.Interface.Models.Enums;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class ChangeWindowZOrderRequest
    {
        [Required]
        public WindowZOrderPosition OrderPosition { get; set; }
    }
}
