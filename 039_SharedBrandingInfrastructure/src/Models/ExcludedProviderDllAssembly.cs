/*
 * Names one provider assembly to leave out of a brand's build; the empty constructor lets XML
 * serialization create instances.
 */
using System.Xml.Serialization;

namespace Shared.Branding.Infrastructure.Models
{
    public class ExcludedProviderDllAssembly
    {
        public ExcludedProviderDllAssembly() { }

        public ExcludedProviderDllAssembly(string assemblyName)
        {
            AssemblyName = assemblyName;
        }
 
        public string AssemblyName { get; set; }
    }
}
