/*
 * Carries the new integer id to assign to a window.
 */
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class ChangeWindowIdRequest
    {
        [Required]
        public int WindowId { get; set; }
    }
}
