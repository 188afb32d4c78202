/*
 * Authorisation request to edit a named layout, tagged with the Update activity, whose value is
 * "Edit".
 */
namespace Server.Service.WallController.Authorisation.Authorisers.Layouts.Requests
{
	public class UpdateLayoutRequest : LayoutRequestBase
	{
		public UpdateLayoutRequest(string userPrincipalName, string layoutName) : base(LayoutActivity.Update, userPrincipalName, layoutName)
		{
		}
	}
}
