/*
 * Activity names for template operations. Open and Save use the values "Apply" and "Create".
 */
namespace Server.Service.WallController.Authorisation.Authorisers.Templates
{
	public static class TemplateActivity
	{
		public const string Delete = "Delete";
		public const string Edit = "Edit";
		public const string Open = "Apply";
		public const string Save = "Create";
		public const string View = "View";

	}
}
