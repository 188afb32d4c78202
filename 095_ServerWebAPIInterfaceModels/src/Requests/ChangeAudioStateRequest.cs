/*
 * Carries the requested audio on or off state.
 */
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class ChangeAudioStateRequest
    {
        [Required]
        public bool AudioEnabled { get; set; }
    }
}
