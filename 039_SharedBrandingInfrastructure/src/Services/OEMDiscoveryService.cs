/*
 * Loads branding assemblies from a directory: first the default Shared.Branding.dll, then, unless
 * only the default is requested, every Shared.Branding.OEM.*.dll, raising Initialised afterwards.
 * The default file does not match the search pattern, so one call lists it once.
 * AvailableOEMAssemblies is never cleared, so each further Initialise call appends another copy of
 * the default and of any discovered assemblies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Infrastructure.Services
{
    public class OEMDiscoveryService : IOEMDiscoveryService
    {
        public OEMDiscoveryService()
        {
            AvailableOEMAssemblies = new List<IOEMAssembly>();
        }

        public event EventHandler Initialised;

        public List<IOEMAssembly> AvailableOEMAssemblies { get; }

        public IOEMAssembly DefaultOEMAssembly { get; private set; }

        public void Initialise(bool defaultOnly, string searchDirectory = null)
        {
            // Trailing separators are trimmed because a backslash and file name are appended
            // later: C:\app\ becomes C:\app, giving C:\app\Shared.Branding.dll. Without an
            // argument the executing assembly's directory is used.
            var path = searchDirectory?.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                       ?? Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (path == null)
            {
                throw new InvalidOperationException("Error getting executing assembly directory");
            }

            AddDefaultOEMAssembly(path);

            // This early return also skips the Initialised event.
            if(defaultOnly)
                return;

            AddDiscoveredOEMAssemblies(path);

            Initialised?.Invoke(this, EventArgs.Empty);
        }

        private void AddDefaultOEMAssembly(string path)
        {
            DefaultOEMAssembly = new OEMAssembly(Assembly.LoadFrom(path + @"\Shared.Branding.dll"));

            AvailableOEMAssemblies.Add(DefaultOEMAssembly);
        }

        private void AddDiscoveredOEMAssemblies(string path)
        {
            var directory = new DirectoryInfo(path);
            foreach(var fileInfo in directory.GetFiles("Shared.Branding.OEM.*.dll"))
            {
                AvailableOEMAssemblies.Add(new OEMAssembly(Assembly.LoadFrom(fileInfo.FullName)));
            }
        }
    }
}
