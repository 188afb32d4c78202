/*
 * Two boolean switches, both false unless set, carried by GlobalWallConfig.
 */
using Newtonsoft.Json;

namespace Server.Domain.Models.GlobalConfig
{
    public class FeatureToggles
    {
        public bool DisableHwndHostLeakFix { get; set; }

        public bool DisableForegroundWindowFix { get; set; }
    }
}
