/*
 * Contract exposing two redraw timing values, both as integer milliseconds.
 */
namespace Server.Provider.Utility.Helpers;

public interface IWindowRedrawTimingHelper {
	int GetRedrawPeriodInMilliSeconds();
	int GetRedrawIntervalInMilliSeconds();
}
