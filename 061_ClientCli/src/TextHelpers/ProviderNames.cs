/*
 * Defines two sets of source provider names as string constants. ProviderNames holds ten
 * capitalised names, and LegacyProviderNames holds ten lower-case names that each end in provider.
 * Neither class has members other than these constants, and no code here maps a name in one set to
 * a name in the other.
 */
namespace Client.Cli.TextHelpers
{
    // ReSharper disable InconsistentNaming
    public class ProviderNames
    {
        public const string Capture = "Capture";
        public const string IpDecode = "IpDecode";
        public const string Video = "Video";
        public const string Web = "Web";
        public const string Quant = "Quant";
        public const string Pdf = "Pdf";
        public const string Image = "Image";
        public const string Application = "Application";
        public const string Word = "Word";
        public const string Remote = "Remote";
    }

    /// <summary>
    /// All values are lower case, so a default, case-sensitive string comparison matches them only
    /// when the input is also lower case.
    /// </summary>
    public class LegacyProviderNames
    {

        public const string RgbProvider = "rgbprovider";
        public const string SqxProvider = "sqxprovider";
        public const string AccProvider = "accprovider";
        public const string WebProvider = "webprovider";
        public const string QuantProvider = "quantprovider";
        public const string PdfProvider = "pdfprovider";
        public const string ImageProvider = "imageprovider";
        public const string ApplicationProvider = "applicationprovider";
        /// <summary>
        /// The value is mswordprovider, which differs from what the constant name alone would
        /// suggest.
        /// </summary>
        public const string WordProvider = "mswordprovider";
        public const string DpVncProvider = "dpvncprovider";
    }
    // ReSharper restore InconsistentNaming
}
