/*
 * Wraps reflection access to the entry assembly and to assembly loading behind IAssemblyWrapper.
 * The entry assembly is captured once, when the wrapper is constructed, and both the version and
 * the location members read it.
 */
using System.IO;
using System.Reflection;
using Diagnostics.Logging;
namespace Core.Utility.Abstractions
{
	public class AssemblyWrapper : IAssemblyWrapper
	{
		private Assembly entryAssembly = Assembly.GetEntryAssembly();

		public string EntryAssemblyVersion => entryAssembly.GetName().Version.ToString(4);
		public Assembly Load(string assemblyName)
		{
			ValueGuard.ThrowIfNullEmptyOrWhitespace(assemblyName, nameof(assemblyName));
			Assembly assembly = null;
			try
			{
				assembly = Assembly.Load(assemblyName);
			}
			catch (FileNotFoundException exception)
			{
				// A missing assembly is logged and then rethrown with its stack intact; other load
				// failures pass through without being logged.
				NativeDiagnostics.Log("Assembly Not Found, " + assemblyName + "\n" + exception.Message);
				throw;
			}

			return assembly;
		}
		public string GetEntryAssemblyLocation()
		{
			return entryAssembly.Location;
		}
	}
}
