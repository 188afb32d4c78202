namespace Server.Service.WallController.Authorisation.Authorisers.Layouts
{
	public static class LayoutActivity
	{
		/// <summary>
		/// Attempting to open a layout.
		/// </summary>
		public const string Apply = "Apply";

		/// <summary>
		/// Attempting to create a layout.
		/// </summary>
		public const string Create = "Create";

		/// <summary>
		/// Attempting to edit an existing layout.
		/// </summary>
		public const string Update = "Edit";

		/// <summary>
		/// Attempting to delete an existing layout.
		/// </summary>
		public const string Delete = "Delete";

		/// <summary>
		/// Attempting to view a layout in the layout manager layout dialog.
		/// </summary>
		public const string View = "View";
	}
}
