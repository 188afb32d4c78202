/*
 * Contract for loading the active branding and reading its replacement strings, OEM name and an
 * application data folder derived from them.
 */
using System.Collections.Generic;

namespace Shared.Branding.Infrastructure
{
    public interface IBrandingBootstrapper
    {
        Dictionary<string, string> OEMStrings      { get; }
        string                     NameOfOEMAssembly { get; }
        void                       Initialise(bool suppressResourceInitialisation = false);
        string                     GetOEMName();
        string                     GetProgramNordeVia();
    }
}
