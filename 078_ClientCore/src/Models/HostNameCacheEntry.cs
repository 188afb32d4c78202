using System.Net;
using System.Threading.Tasks;

namespace Client.Core.Models
{
    public class HostNameCacheEntry
    {
        /// <summary>
        /// Value copied from the ResolveHostEntryTask.HostNameOrAddress when the host entry task is created. 
        /// </summary>
        public string HostNameOrAddress { get; set; }

        /// <summary>
        /// The host entry obtained from the ResolveHostEntryTask.Result.
        /// </summary>
        public IPHostEntry HostEntry { get; set; }

        /// <summary>
        /// The task that needs to be kicked off to resolve the host - the task creation.
        /// </summary>
        public Task ResolveHostEntryTask { get; set; }
    }
}
