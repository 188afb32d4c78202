/*
 * Authorisation request carrying a user and layout name, tagged with the Delete layout activity.
 */
namespace Server.Service.WallController.Authorisation.Authorisers.Layouts.Requests
{
	public class DeleteLayoutRequest : LayoutRequestBase
	{
		public DeleteLayoutRequest(string userPrincipalName, string layoutName) : base(LayoutActivity.Delete, userPrincipalName, layoutName)
		{
		}
	}
}
