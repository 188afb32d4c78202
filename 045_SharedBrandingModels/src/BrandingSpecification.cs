/*
 * Supplies one concrete branding configuration: its default colour, a light default theme with the
 * theme flyout turned off, and its installer, build and replacement-string specifications. It also
 * loads two icon resource dictionaries from this assembly during Initialise.
 */
using System;
using System.Reflection;
using System.Windows;
using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    public sealed class BrandingSpecification : BrandingSpecificationBase
    {
        public override string DefaultColourName => "melvirix";
        /// <summary>
        /// Full name of the assembly containing this class, which is also the assembly the icon
        /// pack URIs in Initialise point into.
        /// </summary>
        public override string NameOfOEMAssembly => Assembly.GetExecutingAssembly().FullName;
        /// <summary>
        /// Expression-bodied, so every read creates a new instance; callers never share one object
        /// between reads, and the same holds for the two specification getters below.
        /// </summary>
        public override InstallerSpecificationBase InstallerSpecification => new InstallerSpecification();
        public override BuildSpecificationBase BuildSpecification => new BuildSpecification();
        public override bool IsDefaultLight => true;
        public override bool ThemeFlyoutPanelEnabled => false;

        protected override ResourceDictionary ReplacementIconsResourceDictionary { get; set; }

        protected override ReplacementStringsSpecificationBase ReplacementStringsSpecification => new ReplacementStringsSpecification();

        public override void Initialise()
        {
            // Both inherited icon dictionaries are set before base.Initialise runs, so they are
            // already in place when the base logic executes. Each Source is a WPF pack URI to a
            // XAML file compiled into this assembly.
            ReplacementIconsResourceDictionary = new ResourceDictionary()
            {
                Source = new Uri($@"pack://application:,,,/{Assembly.GetExecutingAssembly().FullName};component/Resources/Icons_OEM.xaml")
            };
            ReplacementProviderIconsResourceDictionary = new ResourceDictionary()
            {
                Source = new Uri($@"pack://application:,,,/{Assembly.GetExecutingAssembly().FullName};component/Resources/Icons_OEM_Providers.xaml")
            };
            base.Initialise();
        }
    }
}
