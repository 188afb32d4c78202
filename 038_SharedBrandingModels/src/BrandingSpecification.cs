/*
 * Supplies this branding's concrete values to BrandingSpecificationBase: a default colour name,
 * the installer, build and replacement-string specifications, the OEM assembly name and two WPF
 * icon resource dictionaries. Each specification getter constructs a new object on every read, so
 * no two callers share one instance. Initialise assigns both icon dictionaries before calling
 * base.Initialise.
 */
using System;
using System.Reflection;
using System.Windows;

using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    public sealed class BrandingSpecification : BrandingSpecificationBase
    {    
        #region Overrides of BrandingSpecificationBase

        public override string DefaultColourName => "livewallcontrol";
        public override InstallerSpecificationBase InstallerSpecification => new InstallerSpecification();
        public override BuildSpecificationBase BuildSpecification => new BuildSpecification();
 
        /// <summary>
        /// FullName is the full display name with version, culture and public key token, unlike the
        /// simple GetName().Name used to build the pack URIs in Initialise.
        /// </summary>
        public override string NameOfOEMAssembly => Assembly.GetExecutingAssembly().FullName; 
        protected override ReplacementStringsSpecificationBase ReplacementStringsSpecification => new ReplacementStringsSpecification();

        public override bool ThemeFlyoutPanelEnabled => false;

        public override void Initialise()
        {
            ReplacementIconsResourceDictionary = new ResourceDictionary() { Source = new Uri("pack://application:,,,/" + Assembly.GetExecutingAssembly().GetName().Name + ";component/Resources/Icons_OEM.xaml") };
            ReplacementProviderIconsResourceDictionary = new ResourceDictionary() { Source = new Uri("pack://application:,,,/" + Assembly.GetExecutingAssembly().GetName().Name + ";component/Resources/Icons_OEM_Providers.xaml") };
            base.Initialise();
        }

        #endregion // Overrides of BrandingSpecificationBase
    }
}
