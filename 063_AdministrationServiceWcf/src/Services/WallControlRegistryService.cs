namespace Administration.Service.Wcf.Services
{
    using Administration.Service.Wcf.Interface.Dto;
    using Administration.Service.Wcf.Interface.Interface;
    using Core.Utility.Registry;
    using Shared.Branding.Infrastructure;

    /// <summary>
    /// This service handles push of protected mode setting causing wall control to take effect
    /// </summary>
    public class WallControlRegistryService : IWallControlRegistryService
    {
        private readonly string wallControl10KeyLocation;
        private readonly IRegistryService registryService;

        public WallControlRegistryService(IRegistryService registryService, IBrandingBootstrapper brandingBootstrapper)
        {
            this.registryService = registryService;
            var entityName = brandingBootstrapper.OEMStrings["OEM_NAME"];
            var applicationTagName = brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];
            this.wallControl10KeyLocation = $@"SOFTWARE\{entityName}\{applicationTagName}";
        }

        /// <summary>
        /// Open or create a key for edit
        /// </summary>
        /// <param name="location">Registry location</param>
        /// <param name="subKey">subkey to open</param>
        /// <returns>returns key that is open for edit</returns>
        public SystemInterface.Microsoft.Win32.IRegistryKey OpenOrCreateKey(RegistryDto.RegistryLocations location,
            string subKey)
        {
            var locationKey = this.OpenLocationKey(location);
            var openKey = this.registryService.OpenOrCreateSubKey(locationKey, subKey);
            locationKey.Close();
            return openKey;
        }

        /// <summary>
        /// deletes the sub key
        /// </summary>
        /// <param name="location">Registry location</param>
        /// <param name="subKey">subkey to open</param>
        public void DeleteKey(RegistryDto.RegistryLocations location,
            string subKey)
        {
            var locationKey = this.OpenLocationKey(location);
            this.registryService.DeleteRegistrySubKey(locationKey, subKey);
            locationKey.Close();
        }

        /// <summary>
        /// Writes a value to a registry key
        /// </summary>
        /// <param name="location">Registry location</param>
        /// <param name="subKey">subkey to open</param>
        /// <param name="valueName">name of the value</param>
        /// <param name="valueKind">the kind of the value to write</param>
        /// <param name="value">the value to write</param>
        public void WriteValue(RegistryDto.RegistryLocations location, string subKey, string valueName, Microsoft.Win32.RegistryValueKind valueKind, string value)
        {
            var locationKey = this.OpenLocationKey(location);
            this.registryService.SetRegistryKeyValue(locationKey, subKey, valueName, value, valueKind);
            locationKey.Close();
        }

        /// <summary>
        /// Deletes the value
        /// </summary>
        /// <param name="location">Registry location</param>
        /// <param name="subKey">subkey to open</param>
        /// <param name="valueName">name of the value</param>
        public void DeleteValue(RegistryDto.RegistryLocations location, string subKey, string valueName)
        {
            var openKey = this.OpenOrCreateKey(location, subKey);
            this.registryService.DeleteRegistryValue(openKey, valueName);
            openKey.Close();
        }
        
        /// <summary>
        /// Indicates if the key exists on the system 
        /// </summary>
        /// <param name="location">Registry location</param>
        /// <param name="subKey">subkey to open</param>
        /// <returns>true if the key exists, false if it does not</returns>
        public bool KeyExists(RegistryDto.RegistryLocations location, string subKey)
        {
            var locationKey = this.OpenLocationKey(location);
            var exists = this.registryService.KeyExists(locationKey, subKey);
            locationKey.Close();
            return exists;
        }
        
        /// <summary>
        /// Returns a location depending on location definition passed in
        /// </summary>
        /// <param name="location">Registry location</param>
        /// <returns>returns the specified location</returns>
        private SystemInterface.Microsoft.Win32.IRegistryKey OpenLocationKey(RegistryDto.RegistryLocations location)
        {
            // Open 64 registry view as ADMIN agent needs to set fully qualified 64 path
            return this.registryService.OpenOrCreateSubKeyFromBaseKey(this.GetLocationHive(location),
                this.GetLocationPath(location), true, Microsoft.Win32.RegistryView.Registry64);
        }

        private string GetLocationPath(RegistryDto.RegistryLocations location)
        {
            if (location == RegistryDto.RegistryLocations.Local)
            {
                return this.wallControl10KeyLocation;
            }

            // path not found
            return string.Empty;
        }

        private Microsoft.Win32.RegistryHive GetLocationHive(RegistryDto.RegistryLocations location)
        {
            if (location == RegistryDto.RegistryLocations.Local)
            {
                return Microsoft.Win32.RegistryHive.LocalMachine;
            }

            // path not found
            return Microsoft.Win32.RegistryHive.CurrentUser;
        }
    }
}
