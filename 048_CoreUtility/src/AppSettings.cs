/*
 * Keys for application settings; the members take implicit values 0 to 11 in declaration order.
 */
namespace Core.Utility
{
	public enum AppSettings
	{
		EnableCapture, Debug, ExtendedDebug, BaseAddress, ConfigDatabasePort, EventLogName,
		OfflineServerFolderPath, SecurityServerStartupDelay, WallName, CliBaseAddress, WallId, ClassName
	}
}
