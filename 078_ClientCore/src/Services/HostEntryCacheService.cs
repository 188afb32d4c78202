/*
 * Caches DNS host entries per name or address and serves the last known entry while refreshing it
 * in the background. A first lookup creates an entry and waits for its resolve task; later lookups
 * return the stored entry and start a new resolve once the previous one has finished. One static
 * semaphore guards the dictionary and the entry tasks, but resolves are awaited outside it.
 * Clearing and disposing wait for running resolves first, and after disposal lookups return null.
 */
namespace Client.Core.Services
{
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using System.Threading.Tasks;
    using Client.Core.Models;
    using global::Core.Utility;
    using global::Core.Utility.Abstractions;

    public class HostEntryCacheService : IHostEntryCacheService, IAsyncDisposable
    {
        private readonly IDictionary<string, HostNameCacheEntry> hostEntryCache = new ConcurrentDictionary<string, HostNameCacheEntry>();

        private readonly IDnsAbstraction dnsAbstraction;

        /// <summary>
        /// Static, so every instance shares this lock.
        /// </summary>
        private static readonly SemaphoreSlim SynchronisationSemaphore = new SemaphoreSlim(1, 1);

        private bool isDisposed;

        public HostEntryCacheService(IDnsAbstraction dnsAbstraction)
        {
            this.dnsAbstraction = dnsAbstraction;
        }

        public async Task<IPHostEntry> GetHostEntryAsync(string hostNameOrAddress)
        {
            ValueGuard.ThrowIfNull(hostNameOrAddress, nameof(hostNameOrAddress));

            await SynchronisationSemaphore.WaitAsync();

            HostNameCacheEntry newCacheEntry;

            try
            {
                if (this.isDisposed)
                {
                    return null;
                }

                if (this.hostEntryCache.TryGetValue(hostNameOrAddress, out var existingCacheEntry))
                {
                    // The entry is served from cache unless it has no result and its resolve is
                    // still running; only that case falls through to be awaited.
                    if (existingCacheEntry.HostEntry != null || existingCacheEntry.ResolveHostEntryTask == null || existingCacheEntry.ResolveHostEntryTask.IsCompleted)
                    {
                        return this.GetCachedHostIpEntry(existingCacheEntry);
                    }

                    newCacheEntry = existingCacheEntry;
                }
                else
                {
                    newCacheEntry = this.CreateNewEntry(hostNameOrAddress);
                }
            }
            finally
            {
                SynchronisationSemaphore.Release();
            }

            // Awaited after the release so a slow lookup does not block other callers; a resolve
            // exception surfaces here.
            await newCacheEntry.ResolveHostEntryTask;
            return newCacheEntry.HostEntry;
        }

        public async Task ClearCacheAsync()
        {
            if (this.isDisposed)
            {
                return;
            }

            await SynchronisationSemaphore.WaitAsync();

            try
            {
                // Waiting first means no resolve is still writing to an entry when the dictionary
                // empties.
                await this.WaitForAllResolveTasksToComplete();

                this.hostEntryCache.Clear();
            }
            finally
            {
                SynchronisationSemaphore.Release();
            }
        }

        public async Task RefreshCacheAsync()
        {
            if (this.isDisposed)
            {
                return;
            }

            await SynchronisationSemaphore.WaitAsync();

            try
            {
                // Running resolves are left alone, so an entry never has two at once.
                foreach (var hostEntryKeyValuePair in this.hostEntryCache.Where(e => e.Value.ResolveHostEntryTask?.IsCompleted ?? false))
                {
                    hostEntryKeyValuePair.Value.ResolveHostEntryTask = this.CreateResolveHostEntryTask(hostEntryKeyValuePair.Value);
                }
            }
            finally
            {
                SynchronisationSemaphore.Release();
            }
        }

        public async ValueTask DisposeAsync()
        {
            if (this.isDisposed)
            {
                return;
            }

            await SynchronisationSemaphore.WaitAsync();

            try
            {
                await this.WaitForAllResolveTasksToComplete();

                // Set only after running resolves finish, so lookups queued on the semaphore then
                // return null.
                this.isDisposed = true;
            }
            finally
            {
                SynchronisationSemaphore.Release();
            }
        }

        private IPHostEntry GetCachedHostIpEntry(HostNameCacheEntry existingCacheEntry)
        {
            var hostNameEntry = existingCacheEntry.HostEntry;

            // Each hit starts a fresh resolve once the last has finished; the caller gets the
            // current value, possibly null, not the new one.
            if (existingCacheEntry.ResolveHostEntryTask == null || (existingCacheEntry.ResolveHostEntryTask?.IsCompleted ?? false))
            {
                existingCacheEntry.ResolveHostEntryTask = this.CreateResolveHostEntryTask(existingCacheEntry);
            }

            return hostNameEntry;
        }

        private HostNameCacheEntry CreateNewEntry(string hostNameOrAddress)
        {
            var newCacheEntry = new HostNameCacheEntry {
                HostNameOrAddress = hostNameOrAddress,
            };

            newCacheEntry.ResolveHostEntryTask = this.CreateResolveHostEntryTask(newCacheEntry);
            // A duplicate key cannot reach Add, since this runs only after TryGetValue missed
            // under the semaphore.
            this.hostEntryCache.Add(hostNameOrAddress, newCacheEntry);

            return newCacheEntry;
        }

        private Task CreateResolveHostEntryTask(HostNameCacheEntry hostNameCacheEntry)
        {
            // Falling back to the current HostEntry keeps the last good addresses when a refresh
            // fails.
            var resolveHostEntryTask = new Task(() => { hostNameCacheEntry.HostEntry = this.GetHostNameInternal(hostNameCacheEntry.HostNameOrAddress) ?? hostNameCacheEntry.HostEntry; });
            resolveHostEntryTask.Start();
            return resolveHostEntryTask;
        }

        private async Task WaitForAllResolveTasksToComplete()
        {
            // Entries without a running task are skipped; a faulted resolve rethrows here.
            foreach (var hostEntryKeyValuePair in this.hostEntryCache.Where(e => e.Value.ResolveHostEntryTask?.IsCompleted == false))
            {
                await hostEntryKeyValuePair.Value.ResolveHostEntryTask;
            }
        }

        private IPHostEntry GetHostNameInternal(string hostNameOrAddress)
        {
            try
            {
                // The three listed exception types give null; any other faults the resolve task
                // and rethrows where it is awaited.
                return this.dnsAbstraction.GetHostEntry(hostNameOrAddress);
            }
            catch (Exception ex) when (ex is ArgumentNullException || ex is SocketException || ex is ArgumentException)
            {
                // Socket exception is thrown when a host cannot be resolved
            }

            return null;
        }
    }
}
