/*
 * Lists the branding assemblies found by the discovery service and holds the user's choice. The
 * list fills only when the service raises Initialised, which happens after a full search and not
 * after a default-only one.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Branding.Infrastructure.Models;
using Shared.Branding.Infrastructure.Services;

namespace Shared.Branding.Infrastructure.ViewModels
{
    public class BrandingSelectionWindowViewModel : IBrandingSelectionWindowViewModel
    {
        public BrandingSelectionWindowViewModel(IOEMDiscoveryService oemDiscoveryService)
        {
            AvailableOEMAssemblies  = new ObservableCollection<IOEMAssembly>();

            oemDiscoveryService.Initialised += (s, e) =>
                                               {
                                                   foreach (var oemAssembly in oemDiscoveryService.AvailableOEMAssemblies)
                                                   {
                                                       AvailableOEMAssemblies.Add(oemAssembly);
                                                   }

                                                   // The discovery service adds the default assembly
                                                   // first, so it becomes the initial selection; each
                                                   // further Initialised event appends the whole list
                                                   // again.
                                                   SelectedOEMAssembly = AvailableOEMAssemblies.FirstOrDefault();
                                               };
        }

        public ObservableCollection<IOEMAssembly> AvailableOEMAssemblies { get; }
        
        public IOEMAssembly SelectedOEMAssembly { get; set; }
    }
}
