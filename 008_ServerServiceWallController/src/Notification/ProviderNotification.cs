/*
 * Builds the system notifications the wall controller sends when a source fails to open or be
 * added, a child wall cannot be created, a window or frame cannot be resized, a layout is busy, or
 * the administration service cannot be reached. Each public method returns a new
 * SystemNotificationInfoDto that pairs a header id and default header text with a body id and
 * default body text, and marks the notification as either a Request or a TemporaryPopup. Any
 * values from the caller go into ExtraBody, in the order that the {0} and {1} placeholders of the
 * body text expect. The ids and texts are private static readonly strings and are the only state,
 * so the methods share nothing mutable and can be called in any order.
 */
using System.Linq;
using Server.Service.WallController.Interface;
using Server.WebAPI.Interface.Models.SignalR;
using Server.WebAPI.Interface.Models.Enums;

namespace Server.Service.WallController.Notification
{
    /// <summary>
    /// Implements IProviderNotification. The class has no instance fields, so every instance
    /// behaves the same, and each call allocates a fresh DTO that the caller owns and may change
    /// freely.
    /// </summary>
    public class ProviderNotification : IProviderNotification
    {
        /// <summary>
        /// Ids are four-digit strings kept beside their default texts. One header id can serve
        /// several methods, and the body id then tells the variants apart: ImageFileMissingHeaderId
        /// is used by both ImageFileMissingOnOpen and ImageFileFailedToOpen.
        /// </summary>
        private static readonly string ImageFileMissingHeaderId = "0001";
        private static readonly string ImageFileMissingBodyId = "0002";
        private static readonly string ImageFileMissingHeaderText = "Image Open Failed.";
        /// <summary>
        /// The single {0} lines up with the one ExtraBody entry, the file name passed to
        /// ImageFileMissingOnOpen.
        /// </summary>
        private static readonly string ImageFileMissingBodyText = "Failed to open image file, {0} file not found.";

        /// <summary>
        /// Body-only entry. ImageFileFailedToOpen pairs it with the image header above, so a
        /// missing file and a bad format differ only in body id and text.
        /// </summary>
        private static readonly string ImageFileFailedToOpenBodyId = "0118";
        private static readonly string ImageFileFailedToOpenBodyText = "Failed to open image file {0} - invalid file format";

        /// <summary>
        /// Header 0003 and its text are repeated by AccSourceFailedToOpenHeaderId further down, so
        /// missing Acc files and failed media opens show the same header.
        /// </summary>
        private static readonly string AccFileMissingHeaderId = "0003";
        private static readonly string AccFileMissingBodyId = "0004";
        private static readonly string AccFileMissingHeaderText = "Acc Open Failed.";
        private static readonly string AccFileMissingBodyText = "Failed to open Acc file, {0} file not found.";

        /// <summary>
        /// Missing-Word pair. Its header id and header text have the same values as
        /// WordFileErrorHeaderId and WordFileErrorHeaderText below.
        /// </summary>
        private static readonly string WordFileMissingHeaderId = "0005";
        private static readonly string WordFileMissingBodyId = "0006";
        private static readonly string WordFileMissingHeaderText = "Ms Word Open Failed.";
        private static readonly string WordFileMissingBodyText = "Failed to open Ms Word file, {0} file not found.";

        /// <summary>
        /// This header id and text have the same values as the missing-Word header. Both Word open
        /// failures therefore show one header, and only body id 0138 separates a general open error
        /// from a missing file.
        /// </summary>
        private static readonly string WordFileErrorHeaderId = "0005";
        private static readonly string WordFileErrorBodyId = "0138";
        private static readonly string WordFileErrorHeaderText = "Ms Word Open Failed.";
        private static readonly string WordFileErrorBodyText = "Failed to open Microsoft Word file {0}.";

        /// <summary>
        /// PDF pair, used only by PdfFileMissingOnOpen, with the file name for {0}.
        /// </summary>
        private static readonly string PdfFileMissingHeaderId = "0007";
        private static readonly string PdfFileMissingBodyId = "0008";
        private static readonly string PdfFileMissingHeaderText = "PDF Open Failed.";
        private static readonly string PdfFileMissingBodyText = "Failed to open PDF file, {0} file not found.";


        /// <summary>
        /// Web location pair. Its body id and body text have the same values as the SQX location
        /// body below.
        /// </summary>
        private static readonly string WebLocationMissingHeaderId = "0011";
        private static readonly string WebLocationMissingBodyId = "0012";
        private static readonly string WebLocationMissingHeaderText = "Internet Window Failed to Open.";
        private static readonly string WebLocationMissingBodyText = "Source {0} has been removed or modified.";

        private static readonly string SqxLocationMissingHeaderId = "0013";
        /// <summary>
        /// Same body id value and text as WebLocationMissingBodyId. Web and SQX location failures
        /// therefore share one body, while their header ids (0011 and 0013) differ.
        /// </summary>
        private static readonly string SqxLocationMissingBodyId = "0012";
        private static readonly string SqxLocationMissingHeaderText = "SQX Window Failed to Open.";
        private static readonly string SqxLocationMissingBodyText = "Source {0} has been removed or modified.";

        /// <summary>
        /// Body-only entries. SQXErrorInsufficientMemory and SQXFailedToOpen both pair their bodies
        /// with the SQX location header, so all three SQX open failures share header 0013.
        /// </summary>
        private static readonly string SqxErrorInsufficientMemoryId = "0144";
        private static readonly string SqxErrorInsufficientMemoryText = "OEM_SQX_TAG has insufficient resources to open this source. '{0}'";

        private static readonly string SqxFailedToOpenId = "0145";
        private static readonly string SqxFailedToOpenText = "Sources {0} failed to open, check the address is valid.";

        //Application Media Messages
        private static readonly string CannotAddDuplicateApplicationSourceHeaderId = "0052";
        /// <summary>
        /// The duplicate-source pairs for application, web, SQX and remote connection sources each
        /// carry one placeholder, which receives the value that clashed.
        /// </summary>
        private static readonly string CannotAddDuplicateApplicationSourceBodyId = "0053";
        private static readonly string CannotAddDuplicateApplicationSourceHeaderText = "Failed to add application source.";
        private static readonly string CannotAddDuplicateApplicationSourceBodyText = "A source for {0} already exists.";
        /// <summary>
        /// The header text has the same value as ApplicationFailedToStartHeaderText, but the header
        /// id is different (0054 against 0056). The two application failures therefore read alike
        /// but keep separate ids.
        /// </summary>
        private static readonly string ApplicationAlreadyOpenHeaderId = "0054";
        private static readonly string ApplicationAlreadyOpenBodyId = "0055";
        private static readonly string ApplicationAlreadyOpenHeaderText = "Failed to start application.";
        private static readonly string ApplicationAlreadyOpenBodyText = "The application {0} is already open.";
        private static readonly string ApplicationFailedToStartHeaderId = "0056";
        private static readonly string ApplicationFailedToStartBodyId = "0057";
        private static readonly string ApplicationFailedToStartHeaderText = "Failed to start application.";
        /// <summary>
        /// Two placeholders: {0} is the application info and {1} is the error code. They match the
        /// two-entry ExtraBody that ApplicationFailedToOpen builds, in that order.
        /// </summary>
        private static readonly string ApplicationFailedToStartBodyText = "The application {0} failed to open. Error Code: {1}";


        //Web Messages
        private static readonly string CannotAddDuplicateWebSourceHeaderId = "0060";
        /// <summary>
        /// {0} receives the URL passed to CannotAddDuplicateWebSource.
        /// </summary>
        private static readonly string CannotAddDuplicateWebSourceBodyId = "0061";
        private static readonly string CannotAddDuplicateWebSourceHeaderText = "Failed to add web source.";
        private static readonly string CannotAddDuplicateWebSourceBodyText = "A web source with the URL {0} already exists in the selected store.";

        //SQX Messages
        private static readonly string CannotAddDuplicateSQXSourceHeaderId = "0062";
        /// <summary>
        /// {0} receives the address passed to CannotAddDuplicateSQXSource.
        /// </summary>
        private static readonly string CannotAddDuplicateSQXSourceBodyId = "0063";
        private static readonly string CannotAddDuplicateSQXSourceHeaderText = "Failed to add OEM_SQX_TAG source.";
        private static readonly string CannotAddDuplicateSQXSourceBodyText = "A source with the address {0} already exists in the selected store.";

        //VNC Messages
        private static readonly string CannotAddDuplicateVNCSourceHeaderId = "0064";
        /// <summary>
        /// {0} receives the host address passed to CannotAddDuplicateVNCSource.
        /// </summary>
        private static readonly string CannotAddDuplicateVNCSourceBodyId = "0065";
        private static readonly string CannotAddDuplicateVNCSourceHeaderText = "Failed to add Remote Connection source.";
        private static readonly string CannotAddDuplicateVNCSourceBodyText = "A source with the host address {0} already exists in the selected store.";

        //Media Messages
        private static readonly string AccSourceFailedToOpenHeaderId = "0003";
        /// <summary>
        /// Reuses header 0003 and the Acc header text. In the body, {0} is the media file and {1}
        /// the error code, matching the two ExtraBody entries of AccSourceFailedToOpen.
        /// </summary>
        private static readonly string AccSourceFailedToOpenBodyId = "0068";
        private static readonly string AccSourceFailedToOpenHeaderText = "Acc Open Failed.";
        private static readonly string AccSourceFailedToOpenBodyText = "Failed to open Media file, '{0}' error {1}.";

        //RGB Messages
        private static readonly string RgbSourceFailedToOpenHeaderId = "0074";
        /// <summary>
        /// RGB header pair. Its header is shared with RgbInvalidInputOnOpen.
        /// </summary>
        private static readonly string RgbSourceFailedToOpenBodyId = "0075";
        private static readonly string RgbSourceFailedToOpenHeaderText = "OEM_VISION Open Failed.";
        /// <summary>
        /// This text has no placeholder, so RgbSourceFailedToOpenExceededMaxCaptures takes no
        /// arguments and sends no ExtraBody.
        /// </summary>
        private static readonly string RgbSourceFailedToOpenBodyText = "Failed to open OEM_VISION source, exceeded capture limit.";
        /// <summary>
        /// Body-only entry for RgbInvalidInputOnOpen. The text holds no placeholder, and the
        /// location that method passes still travels in ExtraBody.
        /// </summary>
        private static readonly string RgbInvalidInputOnOpenBodyId = "0112";
        private static readonly string RgbInvalidInputOnOpenBodyText = "Failed to open OEM_VISION source, invalid input.";

        /// <summary>
        /// Body-only entry under the Acc media header, used by
        /// AccSourceFailedToOpenCouldNotSetVideoStream with the media file for {0}.
        /// </summary>
        private static readonly string AccSourceFailedToOpenCouldNotSetVideoStreamBodyId = "0069";
        private static readonly string AccSourceFailedToOpenCouldNotSetVideoStreamBodyText = "Failed to open Media file, '{0}' Couldn't set the video stream.";

        //Child Wall Message
        private static readonly string AddChildWallFailedHeaderId = "0077";
        /// <summary>
        /// One header id and text for all three child wall failures. The body id alone says which
        /// kind of failure occurred.
        /// </summary>
        private static readonly string AddChildWallFailedHeaderText = "Child wall failure.";
        /// <summary>
        /// Shared prefix whose {0} is the child wall name. The three body texts below are built
        /// from it by interpolation during type initialisation. Static field initialisers run in
        /// textual order, so this field must stay above them; if it were moved below, they would
        /// read null and lose the prefix.
        /// </summary>
        private static readonly string AddChildWallFailedBodyPrefix = "Creation of child wall '{0}' failed";
        private static readonly string ChildWallDuplicateNameBodyId = "0078";
        /// <summary>
        /// Result: "Creation of child wall '{0}' failed, wall name already exists." The {0}
        /// survives because it is part of the prefix's value and not an interpolation hole in this
        /// string.
        /// </summary>
        private static readonly string ChildWallDuplicateNameBodyText = $"{AddChildWallFailedBodyPrefix}, wall name already exists.";
        private static readonly string ChildWallCopyFailedBodyId = "0079";
        /// <summary>
        /// Result: "Creation of child wall '{0}' failed on copy." Here the prefix is followed
        /// directly by " on copy." with no comma.
        /// </summary>
        private static readonly string ChildWallCopyFailedBodyText = $"{AddChildWallFailedBodyPrefix} on copy.";
        private static readonly string ChildWallUnknownFailureBodyId = "0080";
        /// <summary>
        /// Result: "Creation of child wall '{0}' failed, unknown failure." This one is sent by
        /// ChildWallUnknownFailure as a TemporaryPopup, unlike the other two.
        /// </summary>
        private static readonly string ChildWallUnknownFailureBodyText = $"{AddChildWallFailedBodyPrefix}, unknown failure.";

        //Media Store Messages
        private static readonly string CannotAddMediaSourceIoErrorHeaderId = "0083";
        private static readonly string CannotAddMediaSourceIoErrorBodyId = "0084";
        private static readonly string CannotAddMediaSourceIoErrorHeaderText = "Failed to add new source.";
        /// <summary>
        /// No placeholder, so the info passed to CannotAddMediaSourceIoError is carried in
        /// ExtraBody but is not referenced by this default text.
        /// </summary>
        private static readonly string CannotAddMediaSourceIoErrorBodyText = "A problem occurred writing to the media store.";

        //Server Messages
        private static readonly string AdminServiceConnectionFailureHeaderId = "0092";
        private static readonly string AdminServiceConnectionFailureHeaderText = "Administration Service Failure";
        private static readonly string AdminServiceConnectionFailureBodyId = "0093";
        /// <summary>
        /// The \n splits the default body over two lines. AdminServiceConnectionFailure sends this
        /// body with no ExtraBody.
        /// </summary>
        private static readonly string AdminServiceConnectionFailureBodyText = "Failed to connect to the OEM_APPLICATION_TAG Administration Service.\nPlease ensure the service is running.";

        /// <summary>
        /// Layout and favourite failures keep header-only and body-only entries, combined by
        /// LayoutSourcesFailedToOpen and FavouriteSourcesFailedToOpen.
        /// </summary>
        private static readonly string LayoutFailedToOpenHeaderId = "0094";
        private static readonly string LayoutFailedToOpenHeaderText = "Failed to open layout";

        private static readonly string FavouriteFailedToOpenHeaderId = "0182";
        private static readonly string FavouriteFailedToOpenHeaderText = "Failed to open favourite";

        private static readonly string LayoutSourcesFailedToOpenBodyId = "0095";
        /// <summary>
        /// {0} receives the comma-joined list of up to three source names, and the \n puts that
        /// list on its own line.
        /// </summary>
        private static readonly string LayoutSourcesFailedToOpenBodyText = "Some of the layout sources failed to open:\n{0}";

        private static readonly string FavouriteSourcesFailedToOpenBodyId = "0183";
        /// <summary>
        /// Favourite counterpart of the layout body above, with the same {0} list.
        /// </summary>
        private static readonly string FavouriteSourcesFailedToOpenBodyText = "Some of the favourite sources failed to open:\n{0}";

        private static readonly string MultipleFavouriteSourcesFailedToOpenBodyId = "0184";
        /// <summary>
        /// The doubled braces escape the interpolation. The stored text is therefore the favourite
        /// body followed by " and {1} other sources.", with a literal {1} that matches the
        /// remaining count in ExtraBody. This relies on FavouriteSourcesFailedToOpenBodyText being
        /// initialised first, which its position above guarantees.
        /// </summary>
        private static readonly string MultipleFavouriteSourcesFailedToOpenBodyText = $"{FavouriteSourcesFailedToOpenBodyText} and {{1}} other sources.";

        private static readonly string MultipleLayoutSourcesFailedToOpenBodyId = "0147";
        /// <summary>
        /// Same construction as the favourite version: the layout body plus " and {1} other
        /// sources.". It needs LayoutSourcesFailedToOpenBodyText to stay declared above this line.
        /// </summary>
        private static readonly string MultipleLayoutSourcesFailedToOpenBodyText = $"{LayoutSourcesFailedToOpenBodyText} and {{1}} other sources.";

        //Vnc Messages
        private static readonly string VncErrorHeaderId = "0096";
        /// <summary>
        /// VncError and VncPasswordError share header 0096 and differ in body id. The general error
        /// goes out as a TemporaryPopup and the password error as a Request.
        /// </summary>
        private static readonly string VncErrorBodyId = "0097";
        private static readonly string VncErrorHeaderText = "Remote Connection error";
        private static readonly string VncErrorBodyText = "An error occurred for the source '{0}'.";
        private static readonly string VncPasswordErrorBodyId = "0142";
        /// <summary>
        /// {0} receives the host address passed to VncPasswordError.
        /// </summary>
        private static readonly string VncPasswordErrorBodyText = "Authentication failed, incorrect password for the source '{0}'.";
        
        //Ms Word Messages
        private static readonly string MsWordErrorHeaderId = "0136";
        /// <summary>
        /// This MsWord pair uses header 0136. That is separate from the 0005 header used when a
        /// Word file fails to open, so runtime Word errors and open failures show different
        /// headers.
        /// </summary>
        private static readonly string MsWordErrorBodyId = "0137";
        private static readonly string MsWordErrorHeaderText = "MsWord error";
        private static readonly string MsWordErrorBodyText = "An error occurred for the file '{0}'.";

        //Application playback/crop Messages
        private static readonly string CannotAddCropHeaderId = "0119";
        /// <summary>
        /// The crop header is shared by both crop methods. Body 0120 covers the missing original
        /// source, and body 0121 covers every other crop failure.
        /// </summary>
        private static readonly string CannotAddCropParentErrorBodyId = "0120";
        private static readonly string CannotAddCropHeaderText = "Failed to add crop source.";
        private static readonly string CannotAddCropParentErrorBodyText = "A problem occurred creating crop source '{0}', could not find original source.  Close Cropping control and check source has not been removed.";
        private static readonly string CannotAddCropErrorBodyId = "0121";
        private static readonly string CannotAddCropErrorBodyText = "A problem occurred creating crop source '{0}'.";

        //Source Message
        private static readonly string SourceInstanceNotFoundHeaderId = "0134";
        /// <summary>
        /// Neither text has a placeholder, so SourceInstanceNotFoundFailure sends no ExtraBody.
        /// </summary>
        private static readonly string SourceInstanceNotFoundHeaderText = "Failed to get source instance";
        private static readonly string SourceInstanceNotFoundBodyId = "0135";
        private static readonly string SourceInstanceNotFoundBodyText = "A problem has occured whilst getting the source instance";

        /// <summary>
        /// Frame thickness header shared by FrameCourseResizeToSmallNotification and
        /// FrameLargerThanWallNotification. Both bodies tell the user the frame setting has been
        /// reset, but this class only builds the message and resets nothing.
        /// </summary>
        private static readonly string FrameThicknessErrorHeaderId = "0158";
        private static readonly string FrameThicknessErrorHeaderText = "Frame Thickness Error";
        private static readonly string FrameCourseResizeToSmallBodyId = "0159";
        private static readonly string FrameCourseResizeToSmallBodyText = "Frame thickness too great causing window content to be shrunk below the minimum size.  The frame setting have been reset.";
        /// <summary>
        /// Resize pair with no placeholder, sent by ResizeFailedNotification.
        /// </summary>
        private static readonly string ResizeFailedHeaderId = "0160";
        private static readonly string ResizeFailedHeaderText = "Resize Error";
        private static readonly string ResizeFailedBodyId = "0161";
        private static readonly string ResizeFailedBodyText = "Can not resize window as size smaller then minimum size window.";

        /// <summary>
        /// Used by LicenseFailedToOpen, which fills {0} with the first source name only.
        /// </summary>
        private static readonly string SourceFailedToOpenHeaderId = "0162";
        private static readonly string SourceFailedToOpenHeaderText = "Source Failed To Open";
        private static readonly string SourceFailedToOpenBodyId = "0163";
        private static readonly string SourceFailedToOpenBodyText = "License type restriction prevented source '{0}' from opening.";

        private static readonly string FrameLargerThanWallBodyId = "0164";
        private static readonly string FrameLargerThanWallBodyText = "Frame thickness when applied large then the wall.  The frame setting have been reset.";

        /// <summary>
        /// In this pair the body id 0165 is numbered below its header id 0166, the reverse of most
        /// pairs. Only the field names tie each id to its header or body role.
        /// </summary>
        private static readonly string LayoutIsOpeningBodyId = "0165";
        private static readonly string LayoutIsOpeningBodyText = "Layout file is being opened, can not perform the attempted operation at this time.";
        private static readonly string LayoutIsOpeningHeaderId = "0166";
        private static readonly string LayoutIsOpeningHeaderText = "Operation Failed";

        /// <summary>
        /// Window id pair with no placeholder, sent by InvalidWindowIdNotification.
        /// </summary>
        private static readonly string InvalidWindowIdHeaderId = "0173";
        private static readonly string InvalidWindowIdHeaderText = "Invalid Window Id";
        private static readonly string InvalidWindowIdBodyId = "0174";
        private static readonly string InvalidWindowIdBodyText = "The window id either already exists or is out of range.";

        /// <summary>
        /// Crop failure where the original source cannot be found. The info string becomes the one
        /// ExtraBody entry for {0}. Only the body id and text differ from CannotAddCropSource.
        /// </summary>
        public SystemNotificationInfoDto CannotAddCropSourceCouldNotFindParent(string sourceAddFailureInfo)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = CannotAddCropHeaderId,
                HeaderDefaultText = CannotAddCropHeaderText,
                BodyId = CannotAddCropParentErrorBodyId,
                BodyDefaultText = CannotAddCropParentErrorBodyText,
                ExtraBody = new[] { sourceAddFailureInfo }
            };
        }

        /// <summary>
        /// General crop failure. It uses the same header and Request type as the parent-not-found
        /// case, with body 0121.
        /// </summary>
        public SystemNotificationInfoDto CannotAddCropSource(string sourceAddFailureInfo)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = CannotAddCropHeaderId,
                HeaderDefaultText = CannotAddCropHeaderText,
                BodyId = CannotAddCropErrorBodyId,
                BodyDefaultText = CannotAddCropErrorBodyText,
                ExtraBody = new[] { sourceAddFailureInfo }
            };
        }

        /// <summary>
        /// Missing image file, sent as a Request with the file name as the single ExtraBody entry.
        /// </summary>
        public SystemNotificationInfoDto ImageFileMissingOnOpen(string filename)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = ImageFileMissingHeaderId,
                HeaderDefaultText = ImageFileMissingHeaderText,
                BodyId = ImageFileMissingBodyId,
                BodyDefaultText = ImageFileMissingBodyText,
                ExtraBody = new[] { filename }
            };
        }

        /// <summary>
        /// The image file was found but could not be opened. It keeps the missing-image header 0001
        /// and switches only the body to 0118.
        /// </summary>
        public SystemNotificationInfoDto ImageFileFailedToOpen(string filename)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = ImageFileMissingHeaderId,
                HeaderDefaultText = ImageFileMissingHeaderText,
                BodyId = ImageFileFailedToOpenBodyId,
                BodyDefaultText = ImageFileFailedToOpenBodyText,
                ExtraBody = new[] { filename }
            };
        }

        /// <summary>
        /// Missing Acc file, sent as a Request with the file name for {0}.
        /// </summary>
        public SystemNotificationInfoDto AccFileMissingOnOpen(string filename)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = AccFileMissingHeaderId,
                HeaderDefaultText = AccFileMissingHeaderText,
                BodyId = AccFileMissingBodyId,
                BodyDefaultText = AccFileMissingBodyText,
                ExtraBody = new[] { filename }
            };
        }

        /// <summary>
        /// Missing Word file, header 0005 and body 0006, with the file name for {0}.
        /// </summary>
        public SystemNotificationInfoDto MsWordFileMissingOnOpen(string filename)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = WordFileMissingHeaderId,
                HeaderDefaultText = WordFileMissingHeaderText,
                BodyId = WordFileMissingBodyId,
                BodyDefaultText = WordFileMissingBodyText,
                ExtraBody = new[] { filename }
            };
        }

        /// <summary>
        /// General Word open error. The header id and text have the same values as
        /// MsWordFileMissingOnOpen; only body 0138 differs.
        /// </summary>
        public SystemNotificationInfoDto MsWordFileErrorOnOpen(string filename)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = WordFileErrorHeaderId,
                HeaderDefaultText = WordFileErrorHeaderText,
                BodyId = WordFileErrorBodyId,
                BodyDefaultText = WordFileErrorBodyText,
                ExtraBody = new[] { filename }
            };
        }

        /// <summary>
        /// Missing PDF file, sent as a Request with the file name for {0}.
        /// </summary>
        public SystemNotificationInfoDto PdfFileMissingOnOpen(string filename)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = PdfFileMissingHeaderId,
                HeaderDefaultText = PdfFileMissingHeaderText,
                BodyId = PdfFileMissingBodyId,
                BodyDefaultText = PdfFileMissingBodyText,
                ExtraBody = new[] { filename }
            };
        }

        /// <summary>
        /// The web source location could not be opened. The location fills {0} of the shared
        /// "removed or modified" body.
        /// </summary>
        public SystemNotificationInfoDto WebLocationMissingOnOpen(string location)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = WebLocationMissingHeaderId,
                HeaderDefaultText = WebLocationMissingHeaderText,
                BodyId = WebLocationMissingBodyId,
                BodyDefaultText = WebLocationMissingBodyText,
                ExtraBody = new[] { location }
            };
        }

        /// <summary>
        /// Invalid RGB input. It shares the RGB header with
        /// RgbSourceFailedToOpenExceededMaxCaptures but is a Request rather than a TemporaryPopup.
        /// </summary>
        public SystemNotificationInfoDto RgbInvalidInputOnOpen(string location)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = RgbSourceFailedToOpenHeaderId,
                HeaderDefaultText = RgbSourceFailedToOpenHeaderText,
                BodyId = RgbInvalidInputOnOpenBodyId,
                BodyDefaultText = RgbInvalidInputOnOpenBodyText,
                ExtraBody = new[] { location }
            };
        }

        /// <summary>
        /// The SQX location could not be opened. Header 0013 is paired with body 0012, the same
        /// body id the web location message uses.
        /// </summary>
        public SystemNotificationInfoDto SQXLocationMissingOnOpen(string location)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = SqxLocationMissingHeaderId,
                HeaderDefaultText = SqxLocationMissingHeaderText,
                BodyId = SqxLocationMissingBodyId,
                BodyDefaultText = SqxLocationMissingBodyText,
                ExtraBody = new[] { location }
            };
        }

        /// <summary>
        /// Uses the SQX location header with body 0144; the location fills the quoted {0} at the
        /// end of the text.
        /// </summary>
        public SystemNotificationInfoDto SQXErrorInsufficientMemory(string location)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = SqxLocationMissingHeaderId,
                HeaderDefaultText = SqxLocationMissingHeaderText,
                BodyId = SqxErrorInsufficientMemoryId,
                BodyDefaultText = SqxErrorInsufficientMemoryText,
                ExtraBody = new[] { location }
            };
        }

        /// <summary>
        /// Uses the SQX location header with body 0145; the location fills {0}.
        /// </summary>
        public SystemNotificationInfoDto SQXFailedToOpen(string location)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = SqxLocationMissingHeaderId,
                HeaderDefaultText = SqxLocationMissingHeaderText,
                BodyId = SqxFailedToOpenId,
                BodyDefaultText = SqxFailedToOpenText,
                ExtraBody = new[] { location }
            };
        }

        /// <summary>
        /// Duplicate application source. The clashing application info goes into ExtraBody for {0}.
        /// </summary>
        public SystemNotificationInfoDto CannotAddDuplicateApplicationSource(string sourceAddFailureInfo)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = CannotAddDuplicateApplicationSourceHeaderId,
                HeaderDefaultText = CannotAddDuplicateApplicationSourceHeaderText,
                BodyId = CannotAddDuplicateApplicationSourceBodyId,
                BodyDefaultText = CannotAddDuplicateApplicationSourceBodyText,
                ExtraBody = new[] { sourceAddFailureInfo }
            };
        }

        /// <summary>
        /// Duplicate web source. The URL goes into ExtraBody for {0}.
        /// </summary>
        public SystemNotificationInfoDto CannotAddDuplicateWebSource(string sourceAddFailureInfo)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = CannotAddDuplicateWebSourceHeaderId,
                HeaderDefaultText = CannotAddDuplicateWebSourceHeaderText,
                BodyId = CannotAddDuplicateWebSourceBodyId,
                BodyDefaultText = CannotAddDuplicateWebSourceBodyText,
                ExtraBody = new[] { sourceAddFailureInfo }
            };
        }

        /// <summary>
        /// Media store write failure. The info is placed in ExtraBody even though this default body
        /// has no placeholder.
        /// </summary>
        public SystemNotificationInfoDto CannotAddMediaSourceIoError(string sourceAddFailureInfo)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = CannotAddMediaSourceIoErrorHeaderId,
                HeaderDefaultText = CannotAddMediaSourceIoErrorHeaderText,
                BodyId = CannotAddMediaSourceIoErrorBodyId,
                BodyDefaultText = CannotAddMediaSourceIoErrorBodyText,
                ExtraBody = new[] { sourceAddFailureInfo }
            };
        }

        /// <summary>
        /// Duplicate SQX source. The address goes into ExtraBody for {0}.
        /// </summary>
        public SystemNotificationInfoDto CannotAddDuplicateSQXSource(string sourceAddFailureInfo)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = CannotAddDuplicateSQXSourceHeaderId,
                HeaderDefaultText = CannotAddDuplicateSQXSourceHeaderText,
                BodyId = CannotAddDuplicateSQXSourceBodyId,
                BodyDefaultText = CannotAddDuplicateSQXSourceBodyText,
                ExtraBody = new[] { sourceAddFailureInfo }
            };
        }

        /// <summary>
        /// Duplicate remote connection source. The host address goes into ExtraBody for {0}.
        /// </summary>
        public SystemNotificationInfoDto CannotAddDuplicateVNCSource(string sourceAddFailureInfo)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = CannotAddDuplicateVNCSourceHeaderId,
                HeaderDefaultText = CannotAddDuplicateVNCSourceHeaderText,
                BodyId = CannotAddDuplicateVNCSourceBodyId,
                BodyDefaultText = CannotAddDuplicateVNCSourceBodyText,
                ExtraBody = new[] { sourceAddFailureInfo }
            };
        }

        /// <summary>
        /// This is the only method whose ids and texts are written inline instead of taken from the
        /// field block, so changing its ids means editing this method. It is a TemporaryPopup with
        /// the source name for the quoted {0}.
        /// </summary>
        public SystemNotificationInfoDto StreamOperationError(string sourceName)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.TemporaryPopup,
                HeaderId = "0185",
                HeaderDefaultText = "Streaming Operation Error",
                BodyId = "0186",
                BodyDefaultText = "Streaming Operation Failed for input: '{0}'.",
                ExtraBody = new[] { sourceName }
            };
        }

        /// <summary>
        /// General remote connection error, sent as a TemporaryPopup with the host address for {0}.
        /// </summary>
        public SystemNotificationInfoDto VncError(string hostAddress)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.TemporaryPopup,
                HeaderId = VncErrorHeaderId,
                HeaderDefaultText = VncErrorHeaderText,
                BodyId = VncErrorBodyId,
                BodyDefaultText = VncErrorBodyText,
                ExtraBody = new[] { hostAddress }
            };
        }

        /// <summary>
        /// Wrong password for a remote connection. It uses the same header as VncError but is sent
        /// as a Request with body 0142.
        /// </summary>
        public SystemNotificationInfoDto VncPasswordError(string hostAddress)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = VncErrorHeaderId,
                HeaderDefaultText = VncErrorHeaderText,
                BodyId = VncPasswordErrorBodyId,
                BodyDefaultText = VncPasswordErrorBodyText,
                ExtraBody = new[] { hostAddress }
            };

        }

        /// <summary>
        /// Runtime MsWord error, sent as a TemporaryPopup with the file name for the quoted {0}.
        /// </summary>
        public SystemNotificationInfoDto MsWordError(string filename)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.TemporaryPopup,
                HeaderId = MsWordErrorHeaderId,
                HeaderDefaultText = MsWordErrorHeaderText,
                BodyId = MsWordErrorBodyId,
                BodyDefaultText = MsWordErrorBodyText,
                ExtraBody = new[] { filename }
            };
        }

        /// <summary>
        /// The application is already open, sent as a Request with the application info for {0}.
        /// </summary>
        public SystemNotificationInfoDto ApplicationAlreadyOpen(string applicationOpenFailureInfo)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = ApplicationAlreadyOpenHeaderId,
                HeaderDefaultText = ApplicationAlreadyOpenHeaderText,
                BodyId = ApplicationAlreadyOpenBodyId,
                BodyDefaultText = ApplicationAlreadyOpenBodyText,
                ExtraBody = new[] { applicationOpenFailureInfo }
            };
        }

        /// <summary>
        /// ExtraBody order matters: the info goes first for {0} and the error code second for {1}.
        /// Swapping the two arguments would swap them in the text. The message is sent as a
        /// TemporaryPopup.
        /// </summary>
        public SystemNotificationInfoDto ApplicationFailedToOpen(string applicationOpenFailureInfo, string win32ErrorCode)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.TemporaryPopup,
                HeaderId = ApplicationFailedToStartHeaderId,
                HeaderDefaultText = ApplicationFailedToStartHeaderText,
                BodyId = ApplicationFailedToStartBodyId,
                BodyDefaultText = ApplicationFailedToStartBodyText,
                ExtraBody = new[] { applicationOpenFailureInfo, win32ErrorCode }
            };
        }

        /// <summary>
        /// Media open failure, sent as a Request. The file name and error code fill {0} and {1} in
        /// that order.
        /// </summary>
        public SystemNotificationInfoDto AccSourceFailedToOpen(string mediaFile, string win32ErrorCode)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = AccSourceFailedToOpenHeaderId,
                HeaderDefaultText = AccSourceFailedToOpenHeaderText,
                BodyId = AccSourceFailedToOpenBodyId,
                BodyDefaultText = AccSourceFailedToOpenBodyText,
                ExtraBody = new[] { mediaFile, win32ErrorCode }
            };
        }

        /// <summary>
        /// Media opened but the video stream could not be set. It shares the Acc header but is a
        /// TemporaryPopup with the file name only.
        /// </summary>
        public SystemNotificationInfoDto AccSourceFailedToOpenCouldNotSetVideoStream(string mediaFile)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.TemporaryPopup,
                HeaderId = AccSourceFailedToOpenHeaderId,
                HeaderDefaultText = AccSourceFailedToOpenHeaderText,
                BodyId = AccSourceFailedToOpenCouldNotSetVideoStreamBodyId,
                BodyDefaultText = AccSourceFailedToOpenCouldNotSetVideoStreamBodyText,
                ExtraBody = new[] { mediaFile }
            };
        }

        /// <summary>
        /// The capture limit was exceeded. There are no arguments and no ExtraBody, because the
        /// body text has no placeholder.
        /// </summary>
        public SystemNotificationInfoDto RgbSourceFailedToOpenExceededMaxCaptures()
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.TemporaryPopup,
                HeaderId = RgbSourceFailedToOpenHeaderId,
                HeaderDefaultText = RgbSourceFailedToOpenHeaderText,
                BodyId = RgbSourceFailedToOpenBodyId,
                BodyDefaultText = RgbSourceFailedToOpenBodyText
            };
        }

        /// <summary>
        /// Lists failed favourite sources, showing at most three names, and counts the rest. The
        /// count decides between the plain body 0183 and the multiple body 0184; both use header
        /// 0182.
        /// </summary>
        public SystemNotificationInfoDto FavouriteSourcesFailedToOpen(string [] sourceNames)
        {
            // Joins up to the first three names with ", ". Take(3) keeps names 0 to 2, and Skip(1)
            // drops name 0 because it is already the Aggregate seed. For ["A","B","C","D","E"]
            // this gives "A, B, C", and for ["A"] it gives "A". An empty array throws
            // IndexOutOfRangeException at sourceNames[0], and a null array throws
            // ArgumentNullException from Take, so callers must pass at least one name.
            var body = sourceNames.Take(3).Skip(1).Aggregate(sourceNames[0], (current, source) => $"{current}, {source}");
            // Number of names left out of the list. Five names give 2, which selects the multiple
            // body; three names give 0 and two names give -1, and both select the plain body. The
            // value is sent as the second ExtraBody entry in every case, but only the multiple
            // text has a {1} that uses it.
            var sourcesRemaining = sourceNames.Length - 3;

            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = FavouriteFailedToOpenHeaderId,
                HeaderDefaultText = FavouriteFailedToOpenHeaderText,
                BodyId = sourcesRemaining > 0 ? MultipleFavouriteSourcesFailedToOpenBodyId : FavouriteSourcesFailedToOpenBodyId,
                BodyDefaultText = sourcesRemaining > 0 ? MultipleFavouriteSourcesFailedToOpenBodyText : FavouriteSourcesFailedToOpenBodyText,
                ExtraBody = new[] { body, sourcesRemaining.ToString() }
            };
        }

        /// <summary>
        /// Layout counterpart of FavouriteSourcesFailedToOpen. It has the same three-name list and
        /// the same choice between body 0095 and body 0147 under header 0094.
        /// </summary>
        public SystemNotificationInfoDto LayoutSourcesFailedToOpen(string[] sourceNames)
        {
            // Same join as the favourite version, with the same need for at least one name:
            // ["X","Y","Z","W"] gives "X, Y, Z".
            var body = sourceNames.Take(3).Skip(1).Aggregate(sourceNames[0], (current, source) => $"{current}, {source}");
            // With four names this is 1. The body becomes the multiple-layout text, whose {1}
            // matches the "1" sent second in ExtraBody, so it reads "... X, Y, Z and 1 other
            // sources.".
            var sourcesRemaining = sourceNames.Length - 3;

            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = LayoutFailedToOpenHeaderId,
                HeaderDefaultText = LayoutFailedToOpenHeaderText,
                BodyId = sourcesRemaining > 0 ? MultipleLayoutSourcesFailedToOpenBodyId : LayoutSourcesFailedToOpenBodyId,
                BodyDefaultText = sourcesRemaining > 0 ? MultipleLayoutSourcesFailedToOpenBodyText : LayoutSourcesFailedToOpenBodyText,
                ExtraBody = new[] { body, sourcesRemaining.ToString() }
            };
        }

        /// <summary>
        /// Only the first name reaches ExtraBody. Because of FirstOrDefault, an empty array gives a
        /// null entry instead of throwing, unlike the two list methods above; a null array still
        /// throws ArgumentNullException.
        /// </summary>
        public SystemNotificationInfoDto LicenseFailedToOpen(string[] sourceNames)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = SourceFailedToOpenHeaderId,
                HeaderDefaultText = SourceFailedToOpenHeaderText,
                BodyId = SourceFailedToOpenBodyId,
                BodyDefaultText = SourceFailedToOpenBodyText,
                ExtraBody = new [] {sourceNames.FirstOrDefault()}
            };
        }

        /// <summary>
        /// Child wall name already taken. The name fills the {0} inherited from the shared prefix,
        /// and the message is sent as a Request.
        /// </summary>
        public SystemNotificationInfoDto ChildWallDuplicateName(string childwallName)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = AddChildWallFailedHeaderId,
                HeaderDefaultText = AddChildWallFailedHeaderText,
                BodyId = ChildWallDuplicateNameBodyId,
                BodyDefaultText = ChildWallDuplicateNameBodyText,
                ExtraBody = new[] { childwallName }
            };
        }

        /// <summary>
        /// Copying into a new child wall failed, sent as a Request with the wall name for {0}.
        /// </summary>
        public SystemNotificationInfoDto ChildWallCopyFailed(string childwallName)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = AddChildWallFailedHeaderId,
                HeaderDefaultText = AddChildWallFailedHeaderText,
                BodyId = ChildWallCopyFailedBodyId,
                BodyDefaultText = ChildWallCopyFailedBodyText,
                ExtraBody = new[] { childwallName }
            };
        }

        /// <summary>
        /// Child wall failure of unknown kind. It is the only child wall message sent as a
        /// TemporaryPopup.
        /// </summary>
        public SystemNotificationInfoDto ChildWallUnknownFailure(string childwallName)
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.TemporaryPopup,
                HeaderId = AddChildWallFailedHeaderId,
                HeaderDefaultText = AddChildWallFailedHeaderText,
                BodyId = ChildWallUnknownFailureBodyId,
                BodyDefaultText = ChildWallUnknownFailureBodyText,
                ExtraBody = new[] { childwallName }
            };
        }

        /// <summary>
        /// Administration service unreachable. It is a TemporaryPopup with no arguments, because
        /// its two-line body has no placeholder.
        /// </summary>
        public SystemNotificationInfoDto AdminServiceConnectionFailure()
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.TemporaryPopup,
                HeaderId = AdminServiceConnectionFailureHeaderId,
                HeaderDefaultText = AdminServiceConnectionFailureHeaderText,
                BodyId = AdminServiceConnectionFailureBodyId,
                BodyDefaultText = AdminServiceConnectionFailureBodyText,
            };
        }

        /// <summary>
        /// Source instance could not be obtained. It is a Request with fixed texts and no
        /// ExtraBody.
        /// </summary>
        public SystemNotificationInfoDto SourceInstanceNotFoundFailure()
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = SourceInstanceNotFoundHeaderId,
                HeaderDefaultText = SourceInstanceNotFoundHeaderText,
                BodyId = SourceInstanceNotFoundBodyId,
                BodyDefaultText = SourceInstanceNotFoundBodyText,
            };
        }

        /// <summary>
        /// The frame is too thick for the window content. It shares header 0158 with
        /// FrameLargerThanWallNotification and carries no ExtraBody.
        /// </summary>
        public SystemNotificationInfoDto FrameCourseResizeToSmallNotification()
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = FrameThicknessErrorHeaderId,
                HeaderDefaultText = FrameThicknessErrorHeaderText,
                BodyId = FrameCourseResizeToSmallBodyId,
                BodyDefaultText = FrameCourseResizeToSmallBodyText
            };
        }

        /// <summary>
        /// An operation was refused while a layout is opening. The header id 0166 is numbered above
        /// the body id 0165.
        /// </summary>
        public SystemNotificationInfoDto LayoutIsOpeningNotification()
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = LayoutIsOpeningHeaderId,
                HeaderDefaultText = LayoutIsOpeningHeaderText,
                BodyId = LayoutIsOpeningBodyId,
                BodyDefaultText = LayoutIsOpeningBodyText
            };
        }

        /// <summary>
        /// The window id is a duplicate or out of range. It is a Request with fixed texts and no
        /// ExtraBody.
        /// </summary>
        public SystemNotificationInfoDto InvalidWindowIdNotification()
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = InvalidWindowIdHeaderId,
                HeaderDefaultText = InvalidWindowIdHeaderText,
                BodyId = InvalidWindowIdBodyId,
                BodyDefaultText = InvalidWindowIdBodyText
            };
        }

        /// <summary>
        /// The window cannot be made smaller than its minimum size. It has its own header 0160
        /// rather than the frame thickness header.
        /// </summary>
        public SystemNotificationInfoDto ResizeFailedNotification()
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = ResizeFailedHeaderId,
                HeaderDefaultText = ResizeFailedHeaderText,
                BodyId = ResizeFailedBodyId,
                BodyDefaultText = ResizeFailedBodyText
            };
        }

        /// <summary>
        /// The frame is larger than the wall. It reuses frame thickness header 0158 with body 0164
        /// and no ExtraBody.
        /// </summary>
        public SystemNotificationInfoDto FrameLargerThanWallNotification()
        {
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Request,
                HeaderId = FrameThicknessErrorHeaderId,
                HeaderDefaultText = FrameThicknessErrorHeaderText,
                BodyId = FrameLargerThanWallBodyId,
                BodyDefaultText = FrameLargerThanWallBodyText
            };
        }
    }
}
