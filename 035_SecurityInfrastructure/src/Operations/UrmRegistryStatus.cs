using System;
using System.IO;
using System.Security;
using Core.Utility;
using Core.Utility.Interfaces;

namespace SecurityInfrastructure.Operations
{
    /// <summary>
    /// Contains the method(s) for querying and setting the state of the URM Registry
    /// </summary>
    public class UrmRegistryStatus : IUrmRegistryStatusQuery, IUrmRegistryStatusOperations
    {
        private readonly IRegistry registry;
        private readonly int urmDisabledValue;
        private readonly string urmRegistryKeyName = "HKEY_CLASSES_ROOT\\CLSID\\{5E8C9AB7-A184-43fb-BBEC-763403234651}";
        private readonly string urmRegistryValueName = "URMStatus";
        private readonly int urmEnabledValue = 1;

        /// <summary>
        /// Initialises a new instance of the <see cref="UrmRegistryStatus"/> class.
        /// </summary>
        /// <param name="registry">IRegistry</param>
        public UrmRegistryStatus(IRegistry registry)
        {
            ValueGuard.ThrowIfNull(registry, nameof(registry));
            this.registry = registry;
        }

        /// <summary>
        /// Applies the enabled setting stored in the registry.
        /// </summary>
        public void Enable()
        {
            SetUrmRegistryState(UrmState.Enabled);
        }

        /// <summary>
        /// Applies the disabled setting stored in the registry.
        /// </summary>
        public void Disable()
        {
            SetUrmRegistryState(UrmState.Disabled);
        }

        /// <summary>
        /// Determines if URM is enabled or disabled based upon the registry key value.  Any failures
        /// when attempting to get the registry key value will result in a false being returned.
        /// </summary>
        /// <returns>True if the Registry value is UrmState.Enabled; otherwise False.</returns>
        public bool IsUrmEnabled()
        {
            try
            {
                // Get the value of the urm registry key value.  If the registry value is not set, a default value of 0 is set
                var value = registry.GetValue(urmRegistryKeyName, urmRegistryValueName, 0);
                return value == urmEnabledValue;
            }
            catch (Exception exception) when (exception is SecurityException || exception is IOException || exception is ArgumentException)
            {
                // If there were any problems getting the registry key value, we return false by default.
                return false;
            }
        }

        /// <summary>
        /// Attempts to set the registry key value based upon the passed in state.
        /// </summary>
        /// <param name="state">The state value of the registry.</param>
        private void SetUrmRegistryState(UrmState state)
        {
            state.ThrowIfNotSet(nameof(state));
            var value = state == UrmState.Enabled ? urmEnabledValue : urmDisabledValue;
            registry.SetValue(urmRegistryKeyName, urmRegistryValueName, value);
        }
    }
}
