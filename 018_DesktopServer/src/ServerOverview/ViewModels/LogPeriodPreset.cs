/*
 * Log time windows: four fixed spans, from an hour to a month, plus Custom.
 */
namespace DesktopServer.ServerOverview.ViewModels
{
    public enum LogPeriodPreset
    {
        LastHour,
        LastDay, 
        LastWeek,
        LastMonth,
        Custom
    }
}
