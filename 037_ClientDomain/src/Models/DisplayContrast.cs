/*
 * Holds the contrast value for one wall and whether that wall supports changing it.
 */
namespace Client.Domain.Models
{
    using System;

    public class DisplayContrast
    {
        public Guid WallId { get; set; }

        public double CurrentContrast { get; set; }

        public bool IsSupported { get; set; }
    }
}
