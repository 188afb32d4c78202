/*
 * Contract for centring a window on the primary display and adding resource dictionaries.
 */
using System;
namespace Core.Infrastructure.Internals
{
	public interface IWpfUiService
	{
        object CentreWindowOnPrimary(object window);
		void AddResourceDictionary(Type assemblyFromCurrentType, string filename, string folder);
	}
}
