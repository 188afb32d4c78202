/*
 * Turns a SourceFailedToOpenException into one of many open-failure notifications from the
 * injected IProviderNotification, choosing by error code in a fixed order where the first match
 * wins. Most file-based cases reduce the exception's ApplicationOpenFailureInfo to a bare file
 * name through the injected IFileSystem before passing it on. The SQX cases pass that value
 * unchanged, the layout, favourite and license cases pass SourceNames, and some cases also pass
 * the Win32 error code. Unlisted codes and other exception types give null.
 */
using Core.Utility;
using Core.Utility.Exceptions;
using Server.WebAPI.Interface.Models.SignalR;
using System.IO.Abstractions;

namespace Server.Service.WallController.Notification.NotificationProviders
{
    public class OpenSourceFailureNotificationProvider : INotificationProvider
    {
        /// <summary>
        /// Factory for every notification returned here.
        /// </summary>
        private readonly IProviderNotification providerNotification;
        /// <summary>
        /// Used only to extract file names from paths in StripFilePath.
        /// </summary>
        private readonly IFileSystem filesystem;

        public OpenSourceFailureNotificationProvider(IProviderNotification providerNotification, 
            IFileSystem filesystem)
        {
            this.providerNotification = providerNotification;
            this.filesystem = filesystem;
        }

        public string Key
        {
            get
            {
                return typeof(SourceFailedToOpenException).ToString();
            }
        }

        public SystemNotificationInfoDto HandleException(System.Exception exception, string errorcode, bool stripErrorCodeFromMessage)
        {
            // The typed reference is needed because the recognised codes read
            // ApplicationOpenFailureInfo, Win32ErrorCode or SourceNames.
            var ex = exception as SourceFailedToOpenException;
            if (ex == null)
            {
                return null;
            }

            // errorcode must be non-null, since Equals is called on it. Codes are tested in this
            // order and the first exact match returns.
            if (errorcode.Equals("100011"))
            {
                return providerNotification.ApplicationAlreadyOpen(StripFilePath(ex.ApplicationOpenFailureInfo));
            }

            if (errorcode.Equals("100010"))
            {
                // The Win32 error code is passed with the stripped name so the notification can
                // report both.
                return providerNotification.ApplicationFailedToOpen(StripFilePath(ex.ApplicationOpenFailureInfo), ex.Win32ErrorCode);
            }

            if (errorcode.Equals("100019"))
            {
                return providerNotification.AccSourceFailedToOpen(StripFilePath(ex.ApplicationOpenFailureInfo), ex.Win32ErrorCode);
            }

            if (errorcode.Equals("100002"))
            {
                // If the file-name extraction yields null, an empty string is passed instead, so
                // the notification always gets a non-null name.
                return providerNotification.AccFileMissingOnOpen(StripFilePath(ex?.ApplicationOpenFailureInfo) ?? string.Empty);
            }

            if (errorcode.Equals("100001"))
            {
                return providerNotification.ImageFileMissingOnOpen(StripFilePath(ex?.ApplicationOpenFailureInfo) ?? string.Empty);
            }

            if (errorcode.Equals("100031"))
            {
                return providerNotification.ImageFileFailedToOpen(StripFilePath(ex?.ApplicationOpenFailureInfo) ?? string.Empty);
            }

            if (errorcode.Equals("100004"))
            {
                return providerNotification.MsWordFileMissingOnOpen(StripFilePath(ex?.ApplicationOpenFailureInfo) ?? string.Empty);
            }

            if (errorcode.Equals("100036"))
            {
                return providerNotification.MsWordFileErrorOnOpen(StripFilePath(ex?.ApplicationOpenFailureInfo) ?? string.Empty);
            }

            if (errorcode.Equals("100003"))
            {
                return providerNotification.PdfFileMissingOnOpen(StripFilePath(ex?.ApplicationOpenFailureInfo) ?? string.Empty);
            }

            if (errorcode.Equals("100020"))
            {
                return providerNotification.AccSourceFailedToOpenCouldNotSetVideoStream(StripFilePath(ex.ApplicationOpenFailureInfo));
            }

            if (errorcode.Equals("100007"))
            {
                // This code takes no data from the exception; the notification has no parameters.
                return providerNotification.RgbSourceFailedToOpenExceededMaxCaptures();
            }

            if (errorcode.Equals("100006"))
            {
                // SQX cases pass ApplicationOpenFailureInfo as it is, without reducing it to a
                // file name.
                return providerNotification.SQXLocationMissingOnOpen(ex.ApplicationOpenFailureInfo);
            }

            if(errorcode.Equals("100041"))
            {
                return providerNotification.SQXErrorInsufficientMemory(ex.ApplicationOpenFailureInfo);
            }

            if(errorcode.Equals("100042"))
            {
                return providerNotification.SQXFailedToOpen(ex.ApplicationOpenFailureInfo);
            }

            if (errorcode.Equals("100028"))
            {
                // Multi-source failures pass the exception's SourceNames instead of a single path.
                return providerNotification.LayoutSourcesFailedToOpen(ex.SourceNames);
            }

            if (errorcode.Equals("100066"))
            {
                return providerNotification.FavouriteSourcesFailedToOpen(ex.SourceNames);
            }

            if (errorcode.Equals("100008"))
            {
                return providerNotification.LicenseFailedToOpen(ex.SourceNames);
            }

            // Any code not listed above, including codes that other providers handle, gives no
            // notification here.
            return null;
        }

        /// <summary>
        /// Returns the last path segment via the file system's Path.GetFileName, e.g.
        /// "C:\media\clip.avi" becomes "clip.avi" with the standard implementation.
        /// </summary>
        private string StripFilePath(string path)
        {
            return filesystem.Path.GetFileName(path);
        }
    }
}
