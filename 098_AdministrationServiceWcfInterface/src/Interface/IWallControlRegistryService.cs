namespace Administration.Service.Wcf.Interface.Interface
{
    using Administration.Service.Wcf.Interface.Dto;
    using Microsoft.Win32;
    using SystemInterface.Microsoft.Win32;

    /// <summary>
    /// Edits the wall control registry keys and values
    /// </summary>
    public interface IWallControlRegistryService
    {
        IRegistryKey OpenOrCreateKey(RegistryDto.RegistryLocations location, string subKey);

        void DeleteKey(RegistryDto.RegistryLocations location, string subKey);

        void WriteValue(RegistryDto.RegistryLocations location, string subKey, string valueName, RegistryValueKind valueKind, string value);

        void DeleteValue(RegistryDto.RegistryLocations location, string subKey, string valueName);

        bool KeyExists(RegistryDto.RegistryLocations location, string subKey);
    }
}
