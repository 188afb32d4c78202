/*
 * Two boolean toggles, both false unless set.
 */
namespace Shared.Data.Models.GlobalConfig {
    public class FeatureToggles {

        public bool DisableHwndHostLeakFix { get; set; }

        public bool DisableForegroundWindowFix { get; set; }
    }
}
