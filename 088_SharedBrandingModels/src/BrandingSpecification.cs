/*
 * Supplies one brand's settings to the shared branding base class: a default colour name, the
 * executing assembly's full name, new installer, build and replacement-string specification
 * objects, a light default theme and a disabled theme flyout panel. Initialise loads two icon
 * resource dictionaries from this assembly and then calls the base Initialise.
 */
using System;
using System.Reflection;
using System.Windows;
using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    public sealed class BrandingSpecification : BrandingSpecificationBase
    {
        public override string DefaultColourName { get { return "calvavio"; } }
        public override string NameOfOEMAssembly { get { return Assembly.GetExecutingAssembly().FullName; } }
        /// <summary>
        /// Each read creates a new instance, so two reads never return the same object; the same
        /// holds for the build and replacement-string properties.
        /// </summary>
        public override InstallerSpecificationBase InstallerSpecification { get { return new InstallerSpecification(); } }
	    public override BuildSpecificationBase BuildSpecification { get { return new BuildSpecification(); } }
	    public override bool IsDefaultLight { get { return true; } }
        
        public override bool ThemeFlyoutPanelEnabled { get { return false; } }

        protected override ResourceDictionary ReplacementIconsResourceDictionary { get; set; }

        protected override ReplacementStringsSpecificationBase ReplacementStringsSpecification { get { return new ReplacementStringsSpecification(); } }

        public override void Initialise()
        {
            // Pack URIs carry this assembly's full name so the XAML resources resolve inside it;
            // ReplacementIconsResourceDictionary holds nothing until this line runs.
            ReplacementIconsResourceDictionary = new ResourceDictionary { Source = new Uri("pack://application:,,,/" + Assembly.GetExecutingAssembly().FullName + ";component/Resources/Icons_OEM.xaml") };
            ReplacementProviderIconsResourceDictionary = new ResourceDictionary { Source = new Uri("pack://application:,,,/" + Assembly.GetExecutingAssembly().FullName + ";component/Resources/Icons_OEM_Providers.xaml") };

            // The base call comes last so it sees both icon dictionaries already assigned.
            base.Initialise();
        }
    }
}
