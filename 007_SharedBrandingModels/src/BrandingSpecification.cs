/*
 * Describes one branding profile to the shared branding infrastructure by overriding members of
 * BrandingSpecificationBase: its installer, build and replacement-string specifications, its
 * default colour and theme flags, and two icon resource dictionaries loaded from this assembly.
 * Initialise sets both dictionaries before calling the base Initialise.
 */
using Shared.Branding.Infrastructure.Models;
using System;
using System.Reflection;
using System.Windows;

namespace Shared.Branding.Models
{
    public sealed class BrandingSpecification : BrandingSpecificationBase
    {
        /// <summary>
        /// Expression-bodied, so every read builds a fresh object; changes made to a returned
        /// instance are not kept for the next read.
        /// </summary>
        public override InstallerSpecificationBase InstallerSpecification => new InstallerSpecification();
        public override BuildSpecificationBase BuildSpecification => new BuildSpecification();
        public override string DefaultColourName => "dpdark";
        public override bool IsDefaultLight { get; } = false;
        public override bool ThemeFlyoutPanelEnabled { get; } = false;
        /// <summary>
        /// Full display name of the assembly containing this class, including version, culture and
        /// public key token.
        /// </summary>
        public override string NameOfOEMAssembly => Assembly.GetExecutingAssembly().FullName;
        protected override ResourceDictionary ReplacementIconsResourceDictionary { get; set; }
        protected override ReplacementStringsSpecificationBase ReplacementStringsSpecification => new ReplacementStringsSpecification();

        public override void Initialise()
        {
            // The pack URI refers to this assembly by its full name, so the XAML must be compiled
            // into this same assembly under Resources.
            this.ReplacementIconsResourceDictionary = new ResourceDictionary
            {
                Source = new Uri($@"pack://application:,,,/{Assembly.GetExecutingAssembly().FullName};component/Resources/Icons_OEM.xaml"),
            };
            this.ReplacementProviderIconsResourceDictionary = new ResourceDictionary
            {
                Source = new Uri($@"pack://application:,,,/{Assembly.GetExecutingAssembly().FullName};component/Resources/Icons_OEM_Providers.xaml"),
            };

            // Call base method last
            base.Initialise();
        }
    }
}
