/*
 * Supplies the concrete branding objects that the base class asks for. Each installer, build and
 * replacement-strings getter builds a new instance on every read, so no two reads return the same
 * object. Initialise loads the provider icon dictionary from a XAML resource inside the executing
 * assembly, then runs the base initialisation.
 */
#region

using System;
using System.Reflection;
using System.Windows;
using Shared.Branding.Infrastructure.Models;

#endregion

namespace Shared.Branding.Models
{
    public sealed class BrandingSpecification : BrandingSpecificationBase
    {
        #region Public Properties (overrides)

        public override InstallerSpecificationBase InstallerSpecification => new InstallerSpecification();

        public override BuildSpecificationBase BuildSpecification => new BuildSpecification();

        /// <summary>
        /// FullName includes version, culture and public key token, not only the simple assembly
        /// name.
        /// </summary>
        public override string NameOfOEMAssembly => Assembly.GetExecutingAssembly().FullName;

        #endregion

        #region Protected Properties (overrides)

        protected override ReplacementStringsSpecificationBase ReplacementStringsSpecification =>
            new ReplacementStringsSpecification();

        #endregion

        #region Public Methods (overrides)

        public override void Initialise()
        {
            // Assigned before base.Initialise runs, so the dictionary is already set when the base
            // initialisation proceeds.
            ReplacementProviderIconsResourceDictionary = new ResourceDictionary
            {
                Source = new Uri(
                    "pack://application:,,,/" + Assembly.GetExecutingAssembly().FullName + ";component/" +
                    "Resources/Icons_OEM_Providers.xaml",
                    UriKind.Absolute)
            };
            base.Initialise();
        }

        #endregion
    }
}
