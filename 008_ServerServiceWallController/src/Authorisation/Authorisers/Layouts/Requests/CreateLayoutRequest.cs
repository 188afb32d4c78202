namespace Server.Service.WallController.Authorisation.Authorisers.Layouts.Requests
{
	/// <summary>
	/// Authorisation request for creating a layout.
	/// </summary>
	public class CreateLayoutRequest : LayoutRequestBase
	{
		public CreateLayoutRequest(string userPrincipalName, string layoutName) : base(LayoutActivity.Create, userPrincipalName, layoutName)
		{
		}
	}
}
