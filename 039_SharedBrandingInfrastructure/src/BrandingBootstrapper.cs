/*
 * Loads the default branding assembly through the discovery service and copies its theme settings
 * and replacement strings into properties, serving them both as bootstrap data and as theme
 * choices. Initialise must run before any of them is read: until then every property is null or
 * false, and GetOEMName and GetProgramNordeVia both dereference OEMStrings. The discovery call
 * asks for the default assembly only, so no other OEM assemblies are loaded and the discovery
 * service's Initialised event is not raised on this path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Shared.Branding.Infrastructure.Models;
using Shared.Branding.Infrastructure.Services;
using Shared.Branding.Infrastructure.ViewModels;
using Shared.Branding.Infrastructure.Views;

namespace Shared.Branding.Infrastructure
{
    public class BrandingBootstrapper : IBrandingBootstrapper, IThemeSelector
    {
        private readonly Func<IBrandingSelectionWindow>   brandingSelectionWindowFunc;
        private readonly IBrandingSelectionWindowViewModel brandingSelectionWindowViewModel;
        private readonly IOEMDiscoveryService              oemDiscoveryService;

        public BrandingBootstrapper(Func<IBrandingSelectionWindow> brandingSelectionWindowFunc,
                                    IBrandingSelectionWindowViewModel brandingSelectionWindowViewModel,
                                    IOEMDiscoveryService oemDiscoveryService)
        {
            this.brandingSelectionWindowFunc     = brandingSelectionWindowFunc;
            this.brandingSelectionWindowViewModel = brandingSelectionWindowViewModel;
            this.oemDiscoveryService             = oemDiscoveryService;
        }

        public Dictionary<string, string> OEMStrings { get; private set; }

        public List<string> SwatchOrderDefinition { get; private set; }
        public string       DefaultColourName     { get; private set; }
        public string       NameOfOEMAssembly     { get; private set; }
        public bool         IsDefaultLight        { get; private set; }
        public bool         ThemeFlyoutPanelEnabled { get; private set; }
        public bool         IsNordevia            { get; private set; }

        /// <summary>
        /// Returns the OEM_NAME replacement string; a missing key gives InvalidOperationException
        /// instead of the dictionary's KeyNotFoundException.
        /// </summary>
        public string GetOEMName()
        {
            if (OEMStrings.ContainsKey("OEM_NAME"))
            {
                return OEMStrings["OEM_NAME"];
            }

            throw new InvalidOperationException("OEM_NAME missing");
        }

        /// <summary>
        /// Builds a folder path under the machine-wide application data directory, named by
        /// OEM_APPLICATION_TAG; if that key is absent the indexer throws KeyNotFoundException.
        /// </summary>
        public string GetProgramNordeVia()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                OEMStrings["OEM_APPLICATION_TAG"]);
        }

        /// <summary>
        /// Passing true for suppressResourceInitialisation skips the icon dictionary swap in the
        /// branding specification but still reads all its values.
        /// </summary>
        public void Initialise(bool suppressResourceInitialisation = false)
        {
            oemDiscoveryService.Initialise(true);

            var chosenBranding = oemDiscoveryService.DefaultOEMAssembly;
            chosenBranding.Initialise(suppressResourceInitialisation);

            SwatchOrderDefinition   = chosenBranding.SwatchOrderDefinition;
            NameOfOEMAssembly       = chosenBranding.NameOfOEMAssembly;
            DefaultColourName       = chosenBranding.DefaultColourName;
            IsDefaultLight          = chosenBranding.IsDefaultLight;
            ThemeFlyoutPanelEnabled = chosenBranding.ThemeFlyoutPanelEnabled;
            OEMStrings              = chosenBranding.OEMStrings;
            IsNordevia              = chosenBranding.IsNordevia;
        }
    }
}
