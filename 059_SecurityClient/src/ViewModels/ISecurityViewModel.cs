/*
 * Common contract for security tabs: a display name, a busy flag and an asynchronous refresh.
 */
namespace Security.Client.ViewModels
{
    using System.Threading.Tasks;

    public interface ISecurityViewModel
    {
        string DisplayName { get; }

        bool IsBusy { get; set; }

        Task<ISecurityViewModel> UpdateAsync();
    }
}
