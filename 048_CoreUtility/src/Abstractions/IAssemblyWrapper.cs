/*
 * Seam for reading the entry assembly's version and location and for loading assemblies by name.
 */
using System.Reflection;
namespace Core.Utility.Abstractions
{
	public interface IAssemblyWrapper
	{
		string EntryAssemblyVersion { get; }
		Assembly Load(string assemblyName);
		string GetEntryAssemblyLocation();
	}
}
