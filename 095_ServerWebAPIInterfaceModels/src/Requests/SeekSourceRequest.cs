using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class SeekSourceRequest
    {
        /// <summary>
        /// The requested playback rate 
        /// </summary>
        [Required]
        public double Rate { get; set; }

        /// <summary>
        /// The requested start position in milliseconds
        /// </summary>
        [Required]
        public long StartTime { get; set; }
    }
}
