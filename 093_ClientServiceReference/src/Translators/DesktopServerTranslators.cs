/*
 * Groups the six desktop-server translators into one object, so that a consumer can take one
 * dependency instead of six. The constructor stores each injected translator unchanged. Each one
 * is then exposed through a get-only property, so the set is fixed for the life of the instance.
 * No translation happens here, and nothing in this class checks the injected values for null.
 */
using Client.Domain.Models;

namespace Client.ServiceReference.Translators
{
    public class DesktopServerTranslators : IDesktopServerTranslators
    {
        public DesktopServerTranslators(

            IDesktopServerInformationTranslator desktopServerInformationTranslator,
            IDisplayControlPowerStateTranslator displayControlPowerStateTranslator,
            IDisplayControlPowerLevelTranslator displayControlPowerLevelTranslator,
            IDisplayMemorySlotTranslator displayMemorySlotTranslator,
            IDisplayBrightnessTranslator displayBrightnessTranslator,
            IDisplayContrastTranslator displayContrastTranslator
            )
        {
            this.DesktopServerInformationTranslator = desktopServerInformationTranslator;
            this.DisplayControlPowerStateTranslator = displayControlPowerStateTranslator;
            this.DisplayControlPowerLevelTranslator = displayControlPowerLevelTranslator;
            this.DisplayMemorySlotTranslator = displayMemorySlotTranslator;
            this.DisplayBrightnessTranslator = displayBrightnessTranslator;
            this.DisplayContrastTranslator = displayContrastTranslator;
        }

        /// <summary>
        /// Each property returns exactly the instance that was passed to the constructor for that
        /// role. Any null that was injected is handed back as null.
        /// </summary>
        public IDesktopServerInformationTranslator DesktopServerInformationTranslator { get; }
        public IDisplayControlPowerStateTranslator DisplayControlPowerStateTranslator { get; }
        public IDisplayControlPowerLevelTranslator DisplayControlPowerLevelTranslator { get; }
        public IDisplayMemorySlotTranslator DisplayMemorySlotTranslator { get; }
        public IDisplayBrightnessTranslator DisplayBrightnessTranslator { get; }
        public IDisplayContrastTranslator DisplayContrastTranslator { get; }
    }
}
