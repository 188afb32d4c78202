/*
 * Supplies one branding variant's settings to its base class: each getter returns a fixed value or
 * a newly built specification object. So each read of InstallerSpecification, BuildSpecification
 * or ReplacementStringsSpecification gives a separate instance rather than a shared one.
 * Initialise loads two icon resource dictionaries from XAML compiled into the executing assembly,
 * then calls the base Initialise, which runs with both already assigned.
 */
using System;
using System.Reflection;
using System.Windows;

using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    public sealed class BrandingSpecification : BrandingSpecificationBase
    {
        /// <summary>
        /// A new InstallerSpecification is built on every read, so callers holding one returned
        /// object and reading the property again get a different instance.
        /// </summary>
        public override InstallerSpecificationBase InstallerSpecification
        {
            get
            {
                return new InstallerSpecification();
            }
        }

        public override BuildSpecificationBase BuildSpecification
        {
            get
            {
                return new BuildSpecification();
            }
        }

        public override string DefaultColourName
        {
            get
            {
                return "dplight";
            }
        }
        public override bool IsDefaultLight
        {
            get
            {
                return true;
            }
        }
        /// <inheritdoc/>
        public override bool ThemeFlyoutPanelEnabled
        {
            get
            {
                return false;
            }
        }

        /// <inheritdoc/>
        public override string NameOfOEMAssembly
        {
            get
            {
                // Assembly.FullName is the display name (simple name, version, culture, public key
                // token), the same text that Initialise splices into its pack URIs.
                return Assembly.GetExecutingAssembly().FullName;
            }
        }

        /// <inheritdoc/>
        protected override ResourceDictionary ReplacementIconsResourceDictionary { get; set; }

        protected override ReplacementStringsSpecificationBase ReplacementStringsSpecification
        {
            get
            {
                return new ReplacementStringsSpecification();
            }
        }

        /// <inheritdoc/>
        public override void Initialise()
        {
            this.ReplacementIconsResourceDictionary = new ResourceDictionary() { Source = new Uri("pack://application:,,,/" + Assembly.GetExecutingAssembly().FullName + ";component/Resources/Icons_OEM.xaml") };
            this.ReplacementProviderIconsResourceDictionary = new ResourceDictionary() { Source = new Uri("pack://application:,,,/" + Assembly.GetExecutingAssembly().FullName + ";component/Resources/Icons_OEM_Providers.xaml") };
            // Both replacement dictionaries are assigned before the base Initialise runs, so it
            // sees them already loaded.
            base.Initialise();
        }
    }
}
