/*
 * Pairs a permission's name with its permission string; the constructor rejects null, empty or
 * whitespace for either, and both are fixed afterwards.
 */
using Core.Utility;

namespace Security.Client.Models
{
	public class RolePermissionModel
	{
		public RolePermissionModel(string name, string permissionString)
		{
			ValueGuard.ThrowIfNullEmptyOrWhitespace(name, nameof(name));
			ValueGuard.ThrowIfNullEmptyOrWhitespace(permissionString, nameof(permissionString));
			Name = name;
			PermissionString = permissionString;
		}

		public string PermissionString { get; private set; }
		public string Name { get; private set; }
	}
}
