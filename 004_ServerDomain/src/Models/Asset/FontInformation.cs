/*
 * Pairs a font name with the factor that turns a font size into pixels. The default 96 / 72 =
 * 1.333 converts points to pixels at 96 DPI.
 */
namespace Server.Domain.Models.Asset
{
    using System.Runtime.Serialization;

    using Server.Domain.Consts;

    [DataContract(IsReference = true)]
    public class FontInformation
    {
        public FontInformation()
        {
            // The D suffix forces floating division; integer 96 / 72 would give 1.
            this.FontScalingFactor = BannerConstants.Dpi / 72D;
        }

        [DataMember(Name = "FontName")]
        public string FontName { get; set; }

        [DataMember(Name = "Ratio")]
        public double FontScalingFactor { get; set; }
    }
}
