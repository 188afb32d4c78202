/*
 * Bundles slots for many kinds of change notice in one object, so one object can carry any mix of
 * them. These cover alarms, single and bulk display region and source definition updates, and
 * desktop capture images. They also cover layouts added, deleted, opened and updated, and wall
 * templates added, deleted and updated. The rest are topology and desktop template changes, window
 * closes, snapshots and system notifications.
 */
namespace Server.WebAPI.Interface.Models.SignalR
{
    public class CombinedCallbackDto
    {
        /// <summary>
        /// Slots that are not set stay null, so a reader must null-check each one before using it.
        /// </summary>
        public AlarmRaisedDto AlarmRaisedDto { get; set; }
        public BulkDisplayRegionUpdateDto BulkDisplayRegionUpdateDto { get; set; }
        public BulkSourceDefinitionUpdateDto BulkSourceDefinitionUpdateDto { get; set; }
        public DesktopCaptureImageUpdateDto DesktopCaptureImageUpdateDto { get; set; }
        public DisplayRegionUpdateDto DisplayRegionUpdateDto { get; set; }
        public LayoutAddedDto LayoutAddedDto { get; set; }
        public LayoutDeletedDto LayoutDeletedDto { get; set; }
        public LayoutOpenedDto LayoutOpenedDto { get; set; }
        public LayoutUpdatedDto LayoutUpdatedDto { get; set; }
        public SourceDefinitionAddedDto SourceDefinitionAddedDto { get; set; }
        public SourceDefinitionDeletedDto SourceDefinitionDeletedDto { get; set; }
        public SourceDefinitionUpdatedDto SourceDefinitionUpdatedDto { get; set; }
        public SystemNotificationInfoDto SystemNotificationInfoDto { get; set; }
        public WallTopologyChangedDto WallTopologyChangedDto { get; set; }
        public WallDesktopTemplateChangedDto WallDesktopTemplateChangedDto { get; set; }
        public WindowClosedDto WindowClosedDto { get; set; }
        public SnapshotCompleteDto SnapshotCompleteDto { get; set; }
        public WallTemplateAddedDto WallTemplateAddedDto { get; set; }
        public WallTemplateDeletedDto WallWallTemplateDeletedDto { get; set; }
        public WallTemplateUpdatedDto WallWallTemplateUpdatedDto { get; set; }
    }
}
