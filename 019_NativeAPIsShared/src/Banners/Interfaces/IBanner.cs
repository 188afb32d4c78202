/*
 * Asynchronous contract for a banner that is started, stopped, blinked and updated with new text,
 * and whose update timer callers can reset.
 */
using System.Threading.Tasks;

namespace NativeAPIs.Shared.Banners.Interfaces
{
    public interface IBanner
    {
        bool HasUpdateTimerExpired { get; }
        int Height { get; set; }

        Task StartAsync();
        Task StopAsync();
        Task<bool> IsRunningAsync();
        Task BlinkAsync(int onTime, int offTime);
        Task UpdateAsync(string updatedBannerString);
        Task ResetUpdateTimerAsync();
        ValueTask DisposeAsync();
    }
}
