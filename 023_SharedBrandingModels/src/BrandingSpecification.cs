using Shared.Branding.Infrastructure.Models;
using System;
using System.Reflection;
using System.Windows;


namespace Shared.Branding.Models
{
    public sealed class BrandingSpecification : BrandingSpecificationBase
    {
        /// <summary>
        /// The name of the colour in the default colour theme - the name must
        /// be consistent with the set of view models, and the theme names in the 
        /// server provider specification
        /// </summary>
        public override string DefaultColourName
        {
            get { return "barcolight"; }
        }

        /// <summary>
        /// The name of the OEM assembly containing this specification - MUST this
        /// method must be in a DLL associated with the OEM - not the main  application
        /// </summary>
        public override string NameOfOEMAssembly
        {
            get { return Assembly.GetExecutingAssembly().FullName; }
        }

        /// <summary>
        /// The set of specification information needed during the install of the application
        /// </summary>
        public override InstallerSpecificationBase InstallerSpecification
        {
            get { return new InstallerSpecification(); }
        }

        /// <summary>
        /// The set of specification information needed during the build of the application
        /// </summary>
        public override BuildSpecificationBase BuildSpecification
        {
            get { return new BuildSpecification(); }
        }

        /// <summary>
        /// Return true if the default application colour theme is the
        /// light one, otherwise false
        /// </summary>
        public override bool IsDefaultLight
        {
            get { return true; }
        }

        /// <summary>
        /// True if the OEM is to use flyout colour theme panels, false otherwise
        /// </summary>
        public override bool ThemeFlyoutPanelEnabled
        {
            get { return false; }
        }

        /// <summary>
        /// The resource dictionary containing the OEM icons
        /// </summary>
        protected override ResourceDictionary ReplacementIconsResourceDictionary { get; set; }

        /// <summary>
        /// The set of specification information needed for replacement
        /// strings
        /// </summary>
        protected override ReplacementStringsSpecificationBase ReplacementStringsSpecification
        {
            get
            {
                return new ReplacementStringsSpecification();
            }
        }

        /// <summary>
        /// Called when the specification needs to be initialised
        /// </summary>
        public override void Initialise()
        {
            string assemblyName = Assembly.GetExecutingAssembly().FullName;
            ReplacementIconsResourceDictionary = new ResourceDictionary() { Source = new Uri(@"pack://application:,,,/" + assemblyName + ";component/Resources/Icons_OEM.xaml") };
            ReplacementProviderIconsResourceDictionary = new ResourceDictionary() { Source = new Uri(@"pack://application:,,,/" + assemblyName + ";component/Resources/Icons_OEM_Providers.xaml") };
            base.Initialise();
        }
    }
}
