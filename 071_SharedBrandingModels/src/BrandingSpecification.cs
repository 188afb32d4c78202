/*
 * Supplies one fixed branding profile. Getters return constants or newly built specification
 * objects. Initialise loads two icon resource dictionaries from XAML files packed into this same
 * assembly, then hands over to base.Initialise.
 */
using Shared.Branding.Infrastructure.Models;
using System.Reflection;
using System.Windows;

namespace Shared.Branding.Models
{
	public sealed class BrandingSpecification : BrandingSpecificationBase
	{
		public override InstallerSpecificationBase InstallerSpecification
		{
			// Each read builds a fresh object, so two reads never return the same instance; the
			// same holds for the build and replacement-strings properties.
			get { return new InstallerSpecification(); }
		}

		public override BuildSpecificationBase BuildSpecification
		{
			get { return new BuildSpecification(); }
		}

		public override string DefaultColourName
		{
			get { return "bblight"; }
		}

		public override bool IsDefaultLight
		{
			get { return true; }
		}

		public override bool ThemeFlyoutPanelEnabled
		{
			get { return false; }
		}

		public override string NameOfOEMAssembly
		{
			get { return Assembly.GetExecutingAssembly().FullName; }
		}

		protected override ResourceDictionary ReplacementIconsResourceDictionary { get; set; }

		protected override ReplacementStringsSpecificationBase ReplacementStringsSpecification
		{
			get { return new ReplacementStringsSpecification(); }
		}

		public override void Initialise()
		{
			// The pack URI names the executing assembly by its full name, the same value
			// NameOfOEMAssembly returns, so both XAML files are resolved from this assembly's
			// component resources.
			ReplacementIconsResourceDictionary = new ResourceDictionary { Source = new System.Uri("pack://application:,,,/" + Assembly.GetExecutingAssembly().FullName + ";component/Resources/Icons_OEM.xaml") };
			ReplacementProviderIconsResourceDictionary = new ResourceDictionary { Source = new System.Uri("pack://application:,,,/" + Assembly.GetExecutingAssembly().FullName + ";component/Resources/Icons_OEM_Providers.xaml") };
			base.Initialise();
		}
	}
}
