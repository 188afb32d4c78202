/*
 * A discovered branding assembly with its name and, once Initialise has run, the OEM strings,
 * installer and build specifications and theme settings read from its branding specification.
 */
using System.Collections.Generic;
using System.Reflection;

namespace Shared.Branding.Infrastructure.Models
{
    public interface IOEMAssembly : IThemeSelector
    {
        Assembly                    Assembly                { get; }
        string                      AssemblyName            { get; }
        string                      OEMName                 { get; }
        Dictionary<string,string>    OEMStrings              { get; }
        InstallerSpecificationBase  InstallerSpecification  { get; }
        BuildSpecificationBase      BuildSpecification      { get; }
        void                        Initialise(bool suppressResourceInitialisation = false);
    }
}
