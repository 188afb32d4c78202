/*
 * Supplies fixed branding choices to the shared base class: a default colour name, a light default
 * theme, the flyout panel turned off, and new installer, build and string specification objects.
 * Initialise loads both icon dictionaries from this assembly's resources and must run before they
 * are read.
 */
using System;
using System.Reflection;
using System.Windows;


using Shared.Branding.Infrastructure.Models;


namespace Shared.Branding.Models
{
	public sealed class BrandingSpecification : BrandingSpecificationBase
	{
		public override string DefaultColourName => "dplight";

		public override string NameOfOEMAssembly => Assembly.GetExecutingAssembly().FullName;

		/// <summary>
		/// Each read builds a new object, so edits made to a returned instance are not kept.
		/// </summary>
		public override InstallerSpecificationBase InstallerSpecification => new Models.InstallerSpecification();
		public override BuildSpecificationBase BuildSpecification => new Models.BuildSpecification();

		public override bool IsDefaultLight => true;

		public override bool ThemeFlyoutPanelEnabled => false;

		protected override ResourceDictionary ReplacementIconsResourceDictionary { get; set; }
		protected override ReplacementStringsSpecificationBase ReplacementStringsSpecification => new Models.ReplacementStringsSpecification();
		
		public override void Initialise()
		{
			// Both pack URIs embed this assembly's full name, so the two XAML files must be
			// compiled as resources of this same assembly.
			ReplacementIconsResourceDictionary = new ResourceDictionary() { Source = new Uri("pack://application:,,,/" + Assembly.GetExecutingAssembly().FullName + ";component/Resources/Icons_OEM.xaml") };
			ReplacementProviderIconsResourceDictionary = new ResourceDictionary() { Source = new Uri("pack://application:,,,/" + Assembly.GetExecutingAssembly().FullName + ";component/Resources/Icons_OEM_Providers.xaml") };

			base.Initialise();
		}
	}
}
