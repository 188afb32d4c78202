/*
 * Supplies one concrete branding to the shared branding base: a default colour name, light-theme
 * and flyout flags, installer, build and replacement-string specifications, and icon resource
 * dictionaries loaded from this same assembly. Initialise fills both icon dictionaries and only
 * then calls base.Initialise, so whatever the base does during its own initialisation finds them
 * already set.
 */
using Shared.Branding.Infrastructure.Models;
using System;
using System.Reflection;
using System.Windows;

namespace Shared.Branding.Models
{
	public sealed class BrandingSpecification : BrandingSpecificationBase
	{
		public override String DefaultColourName
        {
			get => "dplight";
        }

		/// <summary>
		/// Each read builds a new instance, so callers never share or modify one held by this
		/// class.
		/// </summary>
		public override InstallerSpecificationBase InstallerSpecification
		{
			get => new InstallerSpecification();
		}

		public override BuildSpecificationBase BuildSpecification
		{
			get => new BuildSpecification();
		}

		public override String NameOfOEMAssembly
        {
			// FullName is the display name of the executing assembly, which is this one, and the
			// same name is used in the pack URIs below.
			get => Assembly.GetExecutingAssembly().FullName;
        }

		public override Boolean IsDefaultLight
		{
			get => true;
		}

        public override Boolean ThemeFlyoutPanelEnabled
        {
            get => false;
        }

        protected override ResourceDictionary ReplacementIconsResourceDictionary { get; set; }

		protected override ReplacementStringsSpecificationBase ReplacementStringsSpecification
        {
			get => new ReplacementStringsSpecification();
        }

        public override void Initialise()
        {
			// The pack URI names this assembly explicitly, so the XAML resource is resolved from
			// this assembly rather than from the running application's entry assembly.
			this.ReplacementIconsResourceDictionary = new ResourceDictionary { Source = new Uri("pack://application:,,,/" + Assembly.GetExecutingAssembly().FullName + ";component/Resources/Icons_OEM.xaml") };
			this.ReplacementProviderIconsResourceDictionary = new ResourceDictionary { Source = new Uri("pack://application:,,,/" + Assembly.GetExecutingAssembly().FullName + ";component/Resources/Icons_OEM_Providers.xaml") };
			// Called last so both dictionaries are assigned before base initialisation runs.
			base.Initialise();
        }
	}
}
