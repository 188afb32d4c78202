/*
 * Carries the requested pinned or unpinned state.
 */
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class ChangePinStateRequest
    {
        [Required]
        public bool IsPinned { get; set; }
    }
}
