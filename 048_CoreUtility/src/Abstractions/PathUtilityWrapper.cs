/*
 * Forwards path queries and joins to System.IO.Path behind IPath, null-checking only the path
 * passed to the two query methods.
 */
using System.IO;
namespace Core.Utility.Abstractions
{
	public class PathUtilityWrapper : IPath
	{
		public string GetDirectoryNameFromPath(string path)
		{
			ValueGuard.ThrowIfNull(path, nameof(path));
			return Path.GetDirectoryName(path);
		}
		public string GetFileName(string path)
		{
			ValueGuard.ThrowIfNull(path, nameof(path));
			return Path.GetFileName(path);
		}

		public string Combine(string string1, string string2, string string3)
		{
			// Path.Combine drops the earlier parts when a later part is rooted.
			return Path.Combine(string1, string2, string3);
		}
		public string Combine(string string1, string string2)
		{
			return Path.Combine(string1, string2);
		}
	}
}
