/*
 * Window abstraction: bindable data context, modal display and activation.
 */
namespace Shared.Branding.Infrastructure.Views
{
    public interface IBrandingSelectionWindow
    {
        object DataContext { get; set; }
        bool? ShowDialog();
        bool Activate();
    }
}
