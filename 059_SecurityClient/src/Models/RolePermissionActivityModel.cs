/*
 * Pairs an activity's translated text with its name; neither value is checked, and both are fixed
 * after construction.
 */
namespace Security.Client.Models
{ 
	public class RolePermissionActivityModel
	{
		public RolePermissionActivityModel(string translatedActivity, string name)
		{
			TranslatedActivity = translatedActivity;
			Name = name;
		}

		public string TranslatedActivity { get; private set; }
		public string Name { get; private set; }
	}
}
