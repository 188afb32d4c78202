/*
 * Couples a log period preset with the translated text shown for it, so a list can display the
 * text and bind back to the preset.
 */
using DesktopServer.ServerOverview.ViewModels;

namespace DesktopServer.Models
{
    public class LogPeriodPresetEntry
    {
        public LogPeriodPresetEntry(LogPeriodPreset logPeriodPreset, string translatedText)
        {
            LogPeriodPreset = logPeriodPreset;
            TranslatedText = translatedText;
        }

        public LogPeriodPreset LogPeriodPreset { get; set; }
        public string TranslatedText { get; set; }
    }
}
