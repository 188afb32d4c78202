using Server.Service.WallController.Interface.Authorisation;

namespace Server.Service.WallController.Authorisation.Authorisers.Layouts.Requests
{
	public abstract class LayoutRequestBase : AuthorisationRequest
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="LayoutRequestBase"/> class.
		/// </summary>
		/// <param name="activityName">Name of the activity.</param>
		/// <param name="userPrincipalName">Name of the user principal.</param>
		/// <param name="layout">The layout.</param>
		protected LayoutRequestBase(string activityName, string userPrincipalName, string layout) : base(activityName, userPrincipalName)
		{
			LayoutName = layout;
		}

		public string LayoutName { get; set; }
	}
}
