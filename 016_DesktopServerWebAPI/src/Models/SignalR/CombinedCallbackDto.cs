/*
 * Groups eleven notification payload objects into one type, one property per kind, so that a
 * single object can carry any mix of them. Nothing here sets or checks the properties, so any of
 * them may be null and a reader has to test each one.
 */
using DesktopServer.WebAPI.Interface.Models;
using DesktopServer.WebAPI.Interface.Models.SignalR;

namespace DesktopServer.WebAPI.Models.SignalR
{
    public class CombinedCallbackDto
    {
        #region Public properties

        public AlarmRaisedDto AlarmRaisedDto { get; set; }
        public DisplayControlMemoryOptionsChangedDto DisplayControlMemoryOptionsChangedDto { get; set; }
        public DisplayControlPowerStatesChangedDto DisplayControlPowerStatesChangedDto { get; set; }
        public DisplayControlPowerLevelsChangedDto DisplayControlPowerLevelsChangedDto { get; set; }
        public DisplayControlBrightnessChangedDto DisplayControlBrightnessChangedDto { get; set; }
        public DisplayControlContrastChangedDto DisplayControlContrastChangedDto { get; set; }
        public ScreenChangedDto ScreenChangedDto { get; set; }
        public ServerTopologyChangedDto ServerTopologyChangedDto { get; set; }
        public WallAddedDto WallAddedDto { get; set; }
        public WallDeletedDto WallDeletedDto { get; set; }
        public WallUpdatedDto WallUpdatedDto { get; set; }

        #endregion
    }
}
