/*
 * Declares one method for each failure or status case, and each returns a
 * SystemNotificationInfoDto for the caller to pass on. Most take the one string that names the
 * item involved, such as a file name, location, host address, source name or failure info text. A
 * few take no argument. The layout, licence and favourite cases take an array of source names
 * instead.
 */
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification
{
  public interface IProviderNotification
  {
    SystemNotificationInfoDto ImageFileMissingOnOpen(string filename);

    SystemNotificationInfoDto ImageFileFailedToOpen(string filename);

    SystemNotificationInfoDto AccFileMissingOnOpen(string filename);

    SystemNotificationInfoDto MsWordFileMissingOnOpen(string filename);

    SystemNotificationInfoDto MsWordFileErrorOnOpen(string filename);

    SystemNotificationInfoDto PdfFileMissingOnOpen(string filename);

    SystemNotificationInfoDto WebLocationMissingOnOpen(string location);

    SystemNotificationInfoDto SQXLocationMissingOnOpen(string location);

    SystemNotificationInfoDto CannotAddDuplicateApplicationSource(string sourceAddFailureInfo);

    SystemNotificationInfoDto CannotAddDuplicateWebSource(string sourceAddFailureInfo);

    SystemNotificationInfoDto CannotAddMediaSourceIoError(string sourceAddFailureInfo);

    SystemNotificationInfoDto ApplicationAlreadyOpen(string applicationOpenFailureInfo);

    /// <summary>
    /// Takes the Win32 error code as a string next to the failure info, so the number reaches the
    /// notification already as text.
    /// </summary>
    SystemNotificationInfoDto ApplicationFailedToOpen(
      string applicationOpenFailureInfo,
      string win32ErrorCode);

    SystemNotificationInfoDto CannotAddDuplicateSQXSource(string sourceAddFailureInfo);

    SystemNotificationInfoDto CannotAddDuplicateVNCSource(string sourceAddFailureInfo);

    SystemNotificationInfoDto VncError(string hostAddress);

    SystemNotificationInfoDto StreamOperationError(string sourceName);

    SystemNotificationInfoDto VncPasswordError(string hostAddress);

    SystemNotificationInfoDto MsWordError(string filename);

    /// <summary>
    /// Has the same shape as ApplicationFailedToOpen: the media file comes with a Win32 error code
    /// that is passed as a string.
    /// </summary>
    SystemNotificationInfoDto AccSourceFailedToOpen(string mediaFile, string win32ErrorCode);

    SystemNotificationInfoDto AccSourceFailedToOpenCouldNotSetVideoStream(string mediaFile);

    SystemNotificationInfoDto RgbSourceFailedToOpenExceededMaxCaptures();

    /// <summary>
    /// Takes the names of the failed sources as an array, so one notification can cover several
    /// sources; the licence and favourite methods below have the same shape.
    /// </summary>
    SystemNotificationInfoDto LayoutSourcesFailedToOpen(string[] sourceNames);

    /// <summary>
    /// The three child wall methods each take only the child wall name.
    /// </summary>
    SystemNotificationInfoDto ChildWallDuplicateName(string childWallName);

    SystemNotificationInfoDto ChildWallCopyFailed(string childWallName);

    SystemNotificationInfoDto ChildWallUnknownFailure(string childWallName);

    SystemNotificationInfoDto AdminServiceConnectionFailure();

    SystemNotificationInfoDto RgbInvalidInputOnOpen(string location);

    SystemNotificationInfoDto CannotAddCropSourceCouldNotFindParent(string sourceAddFailureInfo);

    SystemNotificationInfoDto CannotAddCropSource(string sourceAddFailureInfo);

    SystemNotificationInfoDto SourceInstanceNotFoundFailure();

    SystemNotificationInfoDto SQXErrorInsufficientMemory(string location);

    SystemNotificationInfoDto SQXFailedToOpen(string location);

    /// <summary>
    /// The frame, resize, layout-opening and window id notifications take no argument, so they
    /// carry no detail about any item.
    /// </summary>
    SystemNotificationInfoDto FrameCourseResizeToSmallNotification();

    SystemNotificationInfoDto ResizeFailedNotification();

    SystemNotificationInfoDto LicenseFailedToOpen(string[] sourceNames);

    SystemNotificationInfoDto FrameLargerThanWallNotification();

    SystemNotificationInfoDto LayoutIsOpeningNotification();

    SystemNotificationInfoDto InvalidWindowIdNotification();

    SystemNotificationInfoDto FavouriteSourcesFailedToOpen(string[] sourceNames);
  }
}
