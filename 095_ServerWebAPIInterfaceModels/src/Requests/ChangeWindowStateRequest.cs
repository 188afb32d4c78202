/*
 * Carries whether the window should be maximised.
 */
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class ChangeWindowStateRequest
    {
        [Required]
        public bool IsMaximised { get; set; }
    }
}
