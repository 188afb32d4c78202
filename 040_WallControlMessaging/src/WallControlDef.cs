/*
 * Shared static readonly settings: the registry folder and value names, the first WebSocket port
 * and the master wall name.
 */
namespace WallControlMessaging
{
	/// <summary>
	/// Wall Control Definitions.
	/// </summary>
	public class WallControlDef
	{
		public static readonly string REGISTRY_CURRENT_USER_WC_KEY_FOLDER = @"Nordevia\WallControl10";
		public static readonly string REGISTRY_WC_PORT = "Port";
		public static readonly string REGISTRY_WC_ID = "Id";
		public static readonly int WEBSOCKET_FIRST_PORT = 7515;
		public static readonly string MASTER_WALL_NAME = "Blueprint";
		
    }
}
