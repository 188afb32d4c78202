/*
 * Binding surface for the selection window: the brandings on offer and the one chosen.
 */
using System.Collections.ObjectModel;
using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Infrastructure.ViewModels
{
    public interface IBrandingSelectionWindowViewModel
    {
        ObservableCollection<IOEMAssembly> AvailableOEMAssemblies { get; }
        IOEMAssembly SelectedOEMAssembly { get; set;  }
    }
}
