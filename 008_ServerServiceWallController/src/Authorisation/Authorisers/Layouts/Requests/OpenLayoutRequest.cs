/*
 * Authorisation request to apply a named layout, sharing the Apply activity with list requests.
 */
namespace Server.Service.WallController.Authorisation.Authorisers.Layouts.Requests
{
	public class OpenLayoutRequest : LayoutRequestBase
	{
		public OpenLayoutRequest(string userPrincipalName, string layout) : base(LayoutActivity.Apply, userPrincipalName, layout)
		{
		}
	}
}
