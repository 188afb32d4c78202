/*
 * Defines a flat table of string constants that name system notification conditions, mostly
 * failures on opening, adding, resizing or finding things. The values run in sequence from 100001
 * to 100070, with no gaps or repeats in this list. Callers use a constant's name, but only the
 * string value travels with a notification, so the value is what any receiver matches on. These
 * are const fields, so the compiler copies each value into every assembly that references it, and
 * changing a value means rebuilding those assemblies too.
 */
namespace Server.Core.Interface.Models
{
    /// <summary>
    /// The codes used for system notifications
    /// </summary>
    public class SystemNotificationCodes
    {
        /// <summary>
        /// Each code is a six-digit string, not an integer, and C# string equality is ordinal. A
        /// value written as "100001" and one written with a leading zero or spaces would count as
        /// different codes. Keep new values in the same six-digit form so they compare as equal and
        /// also sort in numeric order.
        /// </summary>
        public const string ImageFileMissingOnOpen = "100001";
        public const string AccFileMissingOnOpen = "100002";
        public const string PdfFileMissingOnOpen = "100003";
        public const string MsWordFileMissingOnOpen = "100004";
        public const string WebLocationMissingOnOpen = "100005";
        public const string SQXLocationMissingOnOpen = "100006";
        public const string OnOpenComponentFailMaxCaptures = "100007";
        public const string LicensingError = "100008";
        public const string ApplicationMissingOnOpen = "100009";
        public const string ApplicationFailedToOpen = "100010";
        public const string ApplicationAlreadyOpen = "100011";
        public const string AddApplicationSourceFailureDuplicate = "100012";
        public const string ApplicationMissingOnClose = "100013";
        public const string ApplicationMissing = "100014";
        public const string ProviderDisabled = "100015";
        public const string AddWebSourceFailureDuplicateUrl = "100016";
        public const string AddSQXSourceFailureDuplicateUrl = "100017";
        public const string AddVNCSourceFailureDuplicateUrl = "100018";
        public const string AccFileErrorOnOpen = "100019";
        public const string AccFileErrorOnOpenCouldNotSetVideoStream = "100020";
        public const string ChildWallDuplicateName = "100021";
        public const string ChildWallCopyFailed = "100022";
        public const string ChildWallUnknownFailure = "100023";
        public const string AddMediaSourceFailedIo = "100024";
        public const string TemplateCellHeightError = "100025";
        public const string TemplateCellWidthError = "100026";
        public const string AdminServiceConnectionFailure = "100027";
        public const string LayoutSourcesFailedToOpen = "100028";
        public const string LayoutFileNotFound = "100029";
        public const string RgbInvalidInputOnOpen = "100030";
        public const string ImageFileErrorOnOpen = "100031";
        public const string AddCropSourceFailureCouldNotFindParent = "100032";
        public const string AddCropSourceFailure = "100033";
        public const string GetSourceInstanceFailure = "100034";
        public const string GetSourceDefinitionFailure = "100035";
        public const string MsWordFileErrorOnOpen = "100036";
        public const string OsdSourceNotFound = "100037";
        public const string VncError = "100038";
        public const string VncAuthentication = "100039";
        public const string AddOsdFailed = "100040";
        public const string SQXErrorInsufficientMemory = "100041";
        public const string SQXFailedToOpen = "100042";
        public const string CarouselSourceInactive = "100043";
        public const string ColouredBorderDisplayRegionNotFound = "100044";
        public const string AddBorderFailed = "100045";
        public const string BorderNotSupported = "100046";
        public const string CanNotApplyToParent = "100047";
        public const string FrameResizeToSmall = "100048";
        public const string WindowResizeToSmall = "100049";
        public const string FrameSizeToBigForWall = "100050";
        public const string LayoutIsOpening = "100051";
        public const string AudioIsFailing = "100052";
        /// <summary>
        /// Numbers are given out in the order the codes were added, not grouped by topic. For
        /// example, the banner codes run from 100053 to 100059 but another one appears at 100069.
        /// So a range of numbers is not a category, and a receiver should test exact values.
        /// </summary>
        public const string AddBannerFailed = "100053";
        public const string BannerNotFound = "100054";
        public const string ErrorReadingBannerUrl = "100055";
        public const string InvalidWindowId = "100056";
        public const string BannerNameAlreadyExists = "100057";
        public const string BannerOverrideHeightToSmall = "100058";
        public const string SwitchBannerFailed = "100059";
        public const string InvalidSourcePropertyRange = "100060";
        public const string InvalidSourceProperty = "100061";
        public const string FavouriteNameAlreadyExists = "100062";
        public const string FavouriteNotFound = "100063";
        public const string WindowNotFound = "100064";
        public const string InvalidLocationOption = "100065";
        public const string FavouriteSourcesFailedToOpen = "100066";
        public const string DesktopTemplateToSmallForWindowCount = "100067";
        public const string StreamUpdateOperationFailed = "100068";
        public const string BannerClosedFontOutOfRange = "100069";
        /// <summary>
        /// This is the highest value in use, so the next code in the sequence is 100071. Giving a
        /// new constant an existing value would make two conditions impossible to tell apart for
        /// anything that sees only the string.
        /// </summary>
        public const string AudioChannelNotFound = "100070";
    }
}
