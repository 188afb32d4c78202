using Server.Service.WallController.Interface.Authorisation;
using System;

namespace Server.Service.WallController.Authorisation.Authorisers.Utility
{
	public interface IAuthorisationResponseCache
	{
		/// <summary>
		/// Gets the item associated with the key, otherwise returns null.
		/// </summary>
		/// <param name="key">The key of the item.</param>
		/// <param name="request">The authorisation request.</param>
		/// <returns>An object or null.</returns>
		object Get(string key, AuthorisationRequest request);

		/// <summary>
		/// Adds an item to the cache with a default expiration.
		/// </summary>
		/// <param name="key">The key of the item.</param>
		/// <param name="request">The authorisation request.</param>
		/// <param name="value">The value of the item.</param>
		void SetWithDefaultExpirationWindow(string key, AuthorisationRequest request, object value);

		/// <summary>
		/// Adds an item to the cache.
		/// </summary>
		/// <param name="key">The key for the item.</param>
		/// <param name="request">The authorisation request.</param>
		/// <param name="value">The value of the item.</param>
		/// <param name="expiration">The expiration of the item.</param>
		void Set(string key, AuthorisationRequest request, object value, TimeSpan expiration);
	}
}
