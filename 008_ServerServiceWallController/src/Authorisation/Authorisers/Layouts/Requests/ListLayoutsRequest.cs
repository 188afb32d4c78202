using Core.Utility;
using Server.Domain.Models.Layouts;
using Server.Service.WallController.Interface.Authorisation;
using System.Collections.Generic;

namespace Server.Service.WallController.Authorisation.Authorisers.Layouts.Requests
{
	/// <summary>
	/// Authorisation request for getting all the layouts that the user is authorised to view.
	/// </summary>
	public class ListLayoutsRequest : AuthorisationRequest
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ListLayoutsRequest" /> class.
		/// </summary>
		/// <param name="userPrincipalName">Name of the user.</param>
		/// <param name="availableLayouts">The available layouts.</param>
		/// <exception cref="System.ArgumentNullException">availableLayouts</exception>
		public ListLayoutsRequest(string userPrincipalName, IEnumerable<Layout> availableLayouts) : base(LayoutActivity.Apply, userPrincipalName)
		{
			ValueGuard.ThrowIfNull(availableLayouts, nameof(availableLayouts));

			AvailableLayouts = availableLayouts;
		}

		/// <summary>
		/// Gets the layouts.
		/// </summary>
		/// <value>
		/// The layouts.
		/// </value>
		public IEnumerable<Layout> AvailableLayouts{ get; }
	}
}
