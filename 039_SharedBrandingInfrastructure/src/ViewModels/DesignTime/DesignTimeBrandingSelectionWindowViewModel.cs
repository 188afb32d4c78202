/*
 * Supplies fixed sample data for the branding selection window at design time: three fake
 * assemblies that carry only a name, with the first one shown as selected.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Infrastructure.ViewModels.DesignTime
{
    public class DesignTimeBrandingSelectionWindowViewModel : IBrandingSelectionWindowViewModel
    {
        /// <summary>
        /// Satisfies IOEMAssembly with every property left null or false except AssemblyName, and
        /// with an Initialise that does nothing.
        /// </summary>
        public class FakeOEMAssembly : IOEMAssembly
        {
            public FakeOEMAssembly(string assemblyName)
            {
                AssemblyName = assemblyName;
            }

            public Assembly                 Assembly               { get; }
            public string                   AssemblyName           { get; }
            public string                   OEMName                { get; }
            public Dictionary<string,string> OEMStrings             { get; }
            public InstallerSpecificationBase InstallerSpecification { get; }
            public BuildSpecificationBase   BuildSpecification       { get; }
            public void                     Initialise(bool suppressResourceInitialisation)
            {
            }
            public List<string> SwatchOrderDefinition { get; }
            public string       DefaultColourName     { get; }
            public string       NameOfOEMAssembly     { get; }
            public bool IsDefaultLight { get; }
            public bool ThemeFlyoutPanelEnabled { get; }
            public bool IsNordevia { get; }
        }

        /// <summary>
        /// Builds a new collection of fresh fakes on every read, so two reads never return the same
        /// objects.
        /// </summary>
        public ObservableCollection<IOEMAssembly> AvailableOEMAssemblies
        {
            get
            {
                return new ObservableCollection<IOEMAssembly>
                       {
                           new FakeOEMAssembly("Shared.Branding.OEM.ANOther"),
                           new FakeOEMAssembly("Shared.Branding.OEM.Demo"),
                           new FakeOEMAssembly("Shared.Branding.OEM.Melvirix")
                       };
            }
        }

        /// <summary>
        /// Returns the first fake of a newly built list, a different object on each read;
        /// assignments are ignored, so the displayed selection never changes.
        /// </summary>
        public IOEMAssembly SelectedOEMAssembly
        {
            get
            {
               return AvailableOEMAssemblies.FirstOrDefault();
            
            }
            set { }
        }
    }
}
