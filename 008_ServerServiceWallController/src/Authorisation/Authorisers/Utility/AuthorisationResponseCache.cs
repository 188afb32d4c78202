/*
 * Caches authorisation results in the process-wide MemoryCache.Default, scoped per user by
 * prefixing each key with the request's user principal name. Entries use sliding expiration, so
 * each read pushes back their removal.
 */
using System;
using System.Runtime.Caching;
using Server.Service.WallController.Interface.Authorisation;

namespace Server.Service.WallController.Authorisation.Authorisers.Utility
{
    public sealed class AuthorisationResponseCache : IAuthorisationResponseCache, IDisposable
    {
        private readonly MemoryCache cache;

        public AuthorisationResponseCache()
        {
            cache = MemoryCache.Default;
        }

        public object Get(string key, AuthorisationRequest request)
        {
            string uniqueKey = CreateUniqueCacheKey(key, request);
            // The indexer returns null when nothing is stored under the key or the entry has
            // expired.
            return cache[uniqueKey];
        }

        public void SetWithDefaultExpirationWindow(string key, AuthorisationRequest request, object value)
        {
            // Five-second sliding window: an entry read at least every five seconds stays cached.
            Set(key, request, value, TimeSpan.FromSeconds(5));
        }

        public void Set(string key, AuthorisationRequest request, object value, TimeSpan expiration)
        {
            var policy = new CacheItemPolicy
            {
                SlidingExpiration = expiration
            };

            string uniqueKey = CreateUniqueCacheKey(key, request);

            cache.Set(uniqueKey, value, policy);
        }

        public void Dispose()
        {
            // MemoryCache.Default is shared by the whole process, so it is never disposed here;
            // disposing it would break its other users.
            if (!ReferenceEquals(cache, MemoryCache.Default))
            {
                cache?.Dispose();
            }
        }

        /// <summary>
        /// Example: principal "U" and key "K" give "UK". A null request throws
        /// NullReferenceException here.
        /// </summary>
        private string CreateUniqueCacheKey(string key, AuthorisationRequest request)
        {
            return request.UserPrincipalName + key;
        }
    }
}
