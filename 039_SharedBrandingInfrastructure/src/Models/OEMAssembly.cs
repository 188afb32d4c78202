/*
 * Wraps one loaded branding assembly and, on Initialise, creates its branding specification by
 * reflection and copies the specification's values into properties. The constructor only records
 * the assembly and its simple name. Every other property stays null or false until Initialise
 * runs, and afterwards holds a snapshot of the values taken at that moment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace Shared.Branding.Infrastructure.Models
{
    public class OEMAssembly : IOEMAssembly
    {
        public OEMAssembly(Assembly assembly)
        {
            Assembly     = assembly;
            AssemblyName = assembly.GetName().Name;
        }

        public Assembly Assembly { get; }
        public string   AssemblyName { get; }
        public string   OEMName { get; private set; }
        public Dictionary<string,string> OEMStrings { get; private set; }
        public InstallerSpecificationBase InstallerSpecification { get; private set; }
        public BuildSpecificationBase BuildSpecification { get; private set; }
        public Icon                     ApplicationIcon { get; private set; }
        public List<string> SwatchOrderDefinition { get; private set; }
        public string DefaultColourName { get; private set; }
        public bool IsDefaultLight { get; private set; }
        public bool ThemeFlyoutPanelEnabled { get; private set; }
        /// <summary>
        /// Exact, case-sensitive comparison with the OEM name; false before Initialise, since
        /// OEMName is still null.
        /// </summary>
        public bool IsNordevia => OEMName == "Nordevia";
        public string NameOfOEMAssembly { get; private set; }

        public void Initialise(bool suppressResourceInitialisation)
        {
            // The type is looked up by its full name and built with its parameterless constructor;
            // if the assembly lacks that type, GetType returns null and CreateInstance throws.
            var oemSpecification = (BrandingSpecificationBase)Activator.CreateInstance(Assembly.GetType("Shared.Branding.Models.BrandingSpecification"));
            if (!suppressResourceInitialisation)
                oemSpecification.Initialise();

            SwatchOrderDefinition   = oemSpecification.SwatchOrderDefinition;
            NameOfOEMAssembly       = oemSpecification.NameOfOEMAssembly;
            OEMName                 = oemSpecification.OEMName;
            DefaultColourName       = oemSpecification.DefaultColourName;
            IsDefaultLight          = oemSpecification.IsDefaultLight;
            ThemeFlyoutPanelEnabled = oemSpecification.ThemeFlyoutPanelEnabled;
            OEMStrings              = oemSpecification.ReplacementStrings;
            InstallerSpecification  = oemSpecification.InstallerSpecification;
            BuildSpecification      = oemSpecification.BuildSpecification;
        }
    }
}
