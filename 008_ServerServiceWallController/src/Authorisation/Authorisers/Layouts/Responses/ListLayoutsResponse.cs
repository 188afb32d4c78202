using System.Collections.Generic;
using Core.Utility;
using Server.Domain.Models.Layouts;
using Server.Service.WallController.Interface.Authorisation;

namespace Server.Service.WallController.Authorisation.Authorisers.Layouts.Responses
{
	/// <summary>
	/// Response containing an enumerable of layouts that the user is authorised to view.
	/// </summary>
	public class ListLayoutsResponse : AuthorisationResponse
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ListLayoutsResponse"/> class.
		/// </summary>
		/// <param name="authorisedLayouts">The authorised layouts.</param>
		/// <exception cref="System.ArgumentNullException">authorisedLayouts</exception>
		public ListLayoutsResponse(IEnumerable<Layout> authorisedLayouts)
		{
			ValueGuard.ThrowIfNull(authorisedLayouts, nameof(authorisedLayouts));

			AuthorisedLayouts = authorisedLayouts;
		}

		/// <summary>
		/// Gets the authorised layouts.
		/// </summary>
		/// <value>
		/// The authorised layouts.
		/// </value>
		public IEnumerable<Layout> AuthorisedLayouts { get; }
	}
}
