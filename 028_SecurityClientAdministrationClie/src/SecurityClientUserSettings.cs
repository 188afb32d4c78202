/*
 * Reads and writes user-scoped application settings by key, converting each value to the requested
 * type on read.
 */
using System;
using Core.Utility.Interfaces;

namespace Security.Client.AdministrationClient
{
	/// <summary>
	/// Handles application specific retrieval and setting of User Settings
	/// </summary>
	public class SecurityClientUserSettings : IUserSettings
	{
		/// <summary>
		/// Gets the setting with the key given from the user settings
		/// </summary>
		/// <typeparam name="TValue">The type of the setting to return</typeparam>
		/// <param name="key">The key to get the user setting for</param>
		/// <returns>The user setting value</returns>
		public TValue Get<TValue>(string key)
		{
			// Convert.ChangeType turns the stored object into TValue, so an unknown key or a value
			// that cannot be converted throws instead of returning a default.
			return (TValue)Convert.ChangeType(Properties.Settings.Default[key], typeof(TValue));
		}

		/// <summary>
		/// Sets the setting with the key given in the user settings
		/// </summary>
		/// <typeparam name="TValue">The type of the setting provided</typeparam>
		/// <param name="key">The key to set the user setting for</param>
		/// <param name="value">The value to set for the user setting</param>
		public void Set<TValue>(string key, TValue value)
		{
			Properties.Settings.Default[key] = value;
			// Save runs on every Set, so each call writes the user settings file at once.
			Properties.Settings.Default.Save();
		}
	}
}
