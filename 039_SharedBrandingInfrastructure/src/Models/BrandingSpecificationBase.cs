/*
 * Base for a branding definition that a branding assembly subclasses: derived types supply
 * installer and build specifications, the OEM assembly name and a replacement-strings object, and
 * may override the theme defaults. ReplacementStrings turns the replacement-strings object into a
 * key/value map. Initialise swaps the icon resource dictionaries merged into the running WPF
 * application, using a subclass's replacement dictionaries when set and the library's default icon
 * files otherwise. Because it reads Application.Current.Resources, Initialise needs a running WPF
 * Application.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Shared.Branding.Infrastructure.Models
{
    public abstract class BrandingSpecificationBase
    {
        /// <summary>
        /// Pack URIs of the library's default icon dictionaries, set by Initialise and compared
        /// against a merged dictionary's Source so an already loaded default is not reloaded.
        /// </summary>
        private Uri defaultIconsUri;
        private Uri defaultProviderIconsUri;

        public abstract InstallerSpecificationBase InstallerSpecification { get; }
        public abstract BuildSpecificationBase     BuildSpecification     { get; }
        public abstract string                     NameOfOEMAssembly      { get; }

        /// <summary>
        /// Builds a new dictionary on every read; OEM_VISION feeds both the OEM_VISION_TAG and the
        /// OEM_VISION keys.
        /// </summary>
        public Dictionary<string,string> ReplacementStrings
        {
            get
            {
                return new Dictionary<string, string>
                        {
                            {"OEM_NAME", ReplacementStringsSpecification.OEM_NAME},
                            {"OEM_COMPANY", ReplacementStringsSpecification.OEM_COMPANY},
                            {"OEM_APPLICATION_TAG", ReplacementStringsSpecification.OEM_APPLICATION},
                            {"OEM_APPLICATION_PRO_EDITION", ReplacementStringsSpecification.OEM_APPLICATION_PRO_EDITION},
                            {"OEM_APPLICATION_STANDARD_EDITION", ReplacementStringsSpecification.OEM_APPLICATION_STANDARD_EDITION},
                            {
                                "OEM_APPLICATION_VMS1_EDITION",
                                ReplacementStringsSpecification.OEM_APPLICATION_VMS1_EDITION
                            },
                            {
                                "OEM_APPLICATION_VMS2_EDITION",
                                ReplacementStringsSpecification.OEM_APPLICATION_VMS2_EDITION
                            },
                            {
                                "OEM_APPLICATION_VMS3_EDITION",
                                ReplacementStringsSpecification.OEM_APPLICATION_VMS3_EDITION
                            },
                            {
                                "OEM_APPLICATION_BASIC_EDITION",
                                ReplacementStringsSpecification.OEM_APPLICATION_BASIC_EDITION
                            },
                            {"OEM_VISION_TAG", ReplacementStringsSpecification.OEM_VISION},
                            {"OEM_VISION", ReplacementStringsSpecification.OEM_VISION},
                            {"OEM_SUPPORT_EMAIL", ReplacementStringsSpecification.OEM_SUPPORT_EMAIL},
                            {"OEM_URL", ReplacementStringsSpecification.OEM_URL},
                            {"OEM_SQX_TAG", ReplacementStringsSpecification.OEM_SQX},
                            {"OEM_ACTIVESQX", ReplacementStringsSpecification.OEM_ACTIVESQX},
                            {"OEM_SOFTSQX", ReplacementStringsSpecification.OEM_SOFXSQX},
                            {"OEM_AGENTNAME_TAG", ReplacementStringsSpecification.OEM_AGENTNAME},
                            {"OEM_MONITORNAME", ReplacementStringsSpecification.OEM_MONITORNAME},
                            {"OEM_DRIVER_NAME", ReplacementStringsSpecification.OEM_DRIVER_NAME}
                        };
            }
        }

        /// <summary>
        /// Theme defaults are no swatch ordering, blue as the default colour, light mode and an
        /// enabled flyout panel, each overridable per brand.
        /// </summary>
        public    virtual List<string> SwatchOrderDefinition => new List<string>();
        public    virtual string       DefaultColourName     => "blue";
        public    virtual bool         IsDefaultLight        => true;
        public    virtual bool         ThemeFlyoutPanelEnabled => true;
        protected abstract ReplacementStringsSpecificationBase ReplacementStringsSpecification { get; }

        public    string OEMName => ReplacementStringsSpecification.OEM_NAME;

        /// <summary>
        /// Null by default; a subclass that sets one makes Initialise replace the matching merged
        /// icon dictionary instead of restoring the default.
        /// </summary>
        protected virtual ResourceDictionary ReplacementIconsResourceDictionary         { get; set; }
        protected virtual ResourceDictionary ReplacementProviderIconsResourceDictionary { get; set; }

        public virtual void Initialise()
        {
            defaultIconsUri = new Uri(@"pack://application:,,,/Shared.Branding.Infrastructure;component/Resources/Icons_OEM.xaml");
            defaultProviderIconsUri = new Uri(@"pack://application:,,,/Shared.Branding.Infrastructure;component/Resources/Icons_OEM_Providers.xaml");

            // The two icon sets are handled independently, so a brand may replace one and keep the
            // default for the other.
            if (ReplacementIconsResourceDictionary != null)
                ReplaceIcons();
            else
                SetDefaultIcons();

            if (ReplacementProviderIconsResourceDictionary != null)
                ReplaceProviderIcons();
            else
                SetDefaultProviderIcons();
        }

        private void ReplaceIcons()
        {
            // Finds the first merged dictionary whose Source contains Icons_OEM.xaml; the provider
            // file Icons_OEM_Providers.xaml does not match because the dot must directly follow
            // Icons_OEM. Dictionaries without a Source are skipped.
            var iconResource = Application.Current.Resources.MergedDictionaries.FirstOrDefault(m => m.Source != null && m.Source.AbsoluteUri.Contains("Icons_OEM.xaml"));
            Application.Current.Resources.MergedDictionaries.Remove(iconResource);

            // The replacement goes to the end of MergedDictionaries, where WPF gives later
            // dictionaries precedence on key lookups.
            Application.Current.Resources.MergedDictionaries.Add(ReplacementIconsResourceDictionary);
        }

        private void SetDefaultIcons()
        {
            var iconResource = Application.Current.Resources.MergedDictionaries.FirstOrDefault(m => m.Source != null && m.Source.AbsoluteUri.Contains("Icons_OEM.xaml"));
            // Uri equality compares values, so nothing changes when the default file is already
            // merged; otherwise the current match is removed and a fresh default dictionary is
            // appended. If nothing matched, iconResource is null, the test is true and the default
            // is added.
            if(iconResource?.Source != defaultIconsUri)
            {
                Application.Current.Resources.MergedDictionaries.Remove(iconResource);

                Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = defaultIconsUri });
            }
        }

        private void SetDefaultProviderIcons()
        {
            // Same steps as SetDefaultIcons, keyed on Icons_OEM_Providers.xaml and the provider
            // default URI.
            var iconResource = Application.Current.Resources.MergedDictionaries.FirstOrDefault(m => m.Source != null && m.Source.AbsoluteUri.Contains("Icons_OEM_Providers.xaml"));
            if(iconResource?.Source != defaultProviderIconsUri)
            {
                Application.Current.Resources.MergedDictionaries.Remove(iconResource);

                Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = defaultProviderIconsUri });
            }
        }

        private void ReplaceProviderIcons()
        {
            var iconResource = Application.Current.Resources.MergedDictionaries.FirstOrDefault(m => m.Source != null && m.Source.AbsoluteUri.Contains("Icons_OEM_Providers.xaml"));
            Application.Current.Resources.MergedDictionaries.Remove(iconResource);

            Application.Current.Resources.MergedDictionaries.Add(ReplacementProviderIconsResourceDictionary);
        }
    }
}
