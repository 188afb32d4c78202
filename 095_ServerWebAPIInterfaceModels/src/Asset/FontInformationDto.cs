/*
 * Pairs a font name with its point-to-pixel conversion scalar.
 */
namespace Server.WebAPI.Interface.Models.Asset
{
    public class FontInformationDto
    {
        public string FontName { get; set; }
        public double ScalarPtToPx { get; set; }
    }
}
