/*
 * Holds the brightness value for one wall and whether that wall supports changing it.
 */
namespace Client.Domain.Models
{
    using System;

    public class DisplayBrightness
    {
        public Guid WallId { get; set; }

        public double CurrentBrightness { get; set; }

        public bool IsSupported { get; set; }
    }
}
