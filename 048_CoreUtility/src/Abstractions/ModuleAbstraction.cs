/*
 * Holds a module's name and file path, both required to be non-null. IsUnknown stays settable so
 * that ProcessAbstraction can flag its placeholder module.
 */
namespace Core.Utility.Abstractions
{
	public class ModuleAbstraction : IModuleAbstraction
	{
		public ModuleAbstraction(string moduleName, string moduleFileName)
		{
			ValueGuard.ThrowIfNull(moduleName, nameof(moduleName));
			ValueGuard.ThrowIfNull(moduleFileName, nameof(moduleFileName));
			ModuleName = moduleName;
			FilePath = moduleFileName;
			IsUnknown = false;
		}

		public string ModuleName { get; }
		public string FilePath { get; }
		public bool IsUnknown { get; set; }
	}
}
