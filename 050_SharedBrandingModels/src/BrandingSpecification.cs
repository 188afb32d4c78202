using Shared.Branding.Infrastructure.Models;
using System;
using System.Reflection;
using System.Windows;

namespace Shared.Branding.Models
{
    /// <summary>
    /// Settings relating to the branding, these can be overridden by the OEM.
    /// </summary>
    public sealed class BrandingSpecification : BrandingSpecificationBase
    {
        /// <summary>
        /// The OEM theme specified here will be applied to the client software as the default on first install.
        /// </summary>
        public override string DefaultColourName => "dplight";

        /// <summary>
        /// The name of this, the OEM, assembly.
        /// </summary>
        public override string NameOfOEMAssembly => Assembly.GetExecutingAssembly().FullName;

        /// <summary>
        /// Details of the duplicate product to build for the OEM.
        /// </summary>
        public override InstallerSpecificationBase InstallerSpecification => new InstallerSpecification();

        /// <summary>
        /// Properties relating to the build configuration of the OEM solution.
        /// </summary>
        public override BuildSpecificationBase BuildSpecification => new BuildSpecification();

        public override bool IsDefaultLight => true;

        public override bool ThemeFlyoutPanelEnabled => false;

        protected override ResourceDictionary ReplacementIconsResourceDictionary { get; set; }

        protected override ReplacementStringsSpecificationBase ReplacementStringsSpecification => new ReplacementStringsSpecification();

        /// <summary>
        /// Use to initialise a dictionary of xCommander Icons to replace with OEM icons.
        /// </summary>
        public override void Initialise()
        {
            ReplacementIconsResourceDictionary = new ResourceDictionary
            {
                Source = new Uri($"pack://application:,,,/{Assembly.GetExecutingAssembly().FullName};component/Resources/Icons_OEM.xaml")
            };
            ReplacementProviderIconsResourceDictionary = new ResourceDictionary
            {
                Source = new Uri($"pack://application:,,,/{Assembly.GetExecutingAssembly().FullName};component/Resources/Icons_OEM_Providers.xaml")
            };
            base.Initialise();
        }
    }
}
