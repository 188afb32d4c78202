/*
 * Finds branding assemblies in a directory, exposes the default one and all found, and signals
 * when a full search has finished.
 */
using System;
using System.Collections.Generic;
using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Infrastructure.Services
{
    public interface IOEMDiscoveryService
    {
        event EventHandler Initialised;
        List<IOEMAssembly> AvailableOEMAssemblies { get; }
        IOEMAssembly DefaultOEMAssembly { get; }
        void Initialise(bool defaultOnly, string searchDirectory = null);
    }
}
