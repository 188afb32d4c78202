/*
 * Supplies one fixed brand's settings: installer, build and replacement-string specifications,
 * theme defaults and OEM icon dictionaries. The getters build new specification objects on every
 * read, so nothing is cached. Initialise loads both icon dictionaries from this assembly's own
 * resources before handing over to the base Initialise.
 */
namespace Shared.Branding.Models
{
    using Shared.Branding.Infrastructure.Models;
    using System;
    using System.Reflection;
    using System.Windows;
    using System.Xml.Serialization;

    public sealed class BrandingSpecification : BrandingSpecificationBase
    {
        /// <summary>
        /// Each read returns a fresh instance, so changes made to a returned object are lost on the
        /// next read; this applies to 13 and 22 as well.
        /// </summary>
        public override InstallerSpecificationBase InstallerSpecification { get { return new InstallerSpecification(); } }
        public override BuildSpecificationBase BuildSpecification { get { return new BuildSpecification(); } }

        public override string DefaultColourName { get { return "dplight"; } }
        public override bool IsDefaultLight { get { return true; } }
        public override bool ThemeFlyoutPanelEnabled { get { return false; } }
        public override string NameOfOEMAssembly
        {
            // Full display name of the executing assembly, including version, culture and public
            // key token; the pack URIs in Initialise are built from the same value.
            get { return Assembly.GetExecutingAssembly().FullName; }
        }
        protected override ReplacementStringsSpecificationBase ReplacementStringsSpecification { get { return new ReplacementStringsSpecification(); } }

        protected override  ResourceDictionary ReplacementIconsResourceDictionary { get; set; }
        public override void Initialise()
        {
            // The pack URI form "application:,,,/<assembly>;component/<path>" points to a XAML
            // resource compiled into the named assembly, here this one.
            this.ReplacementIconsResourceDictionary = new ResourceDictionary() { Source = new Uri("pack://application:,,,/" + Assembly.GetExecutingAssembly().FullName+";component/Resources/Icons_OEM.xaml") };
            this.ReplacementProviderIconsResourceDictionary = new ResourceDictionary() { Source = new Uri("pack://application:,,,/" + Assembly.GetExecutingAssembly().FullName+";component/Resources/Icons_OEM_Providers.xaml") };
            // The base runs last, so both dictionaries are already assigned when it starts.
            base.Initialise();
        }


    }
}
