/*
 * Resource dictionary that loads each source URI only once per process and shares the result. The
 * first instance given a URI loads it and caches itself; later instances with the same URI merge
 * the cached dictionary instead of loading it again.
 */
using System;
using System.Collections.Concurrent;
using System.Windows;

namespace DesktopServer.Infrastructure
{
    public class SharedResourceDictionary : ResourceDictionary
    {
        private static readonly ConcurrentDictionary<Uri, ResourceDictionary> SharedDictionaries = new ConcurrentDictionary<Uri, ResourceDictionary>();

        private Uri sourceUri;
        /// <summary>
        /// Hides the base Source with new, so the caching happens only when the property is set
        /// through this type.
        /// </summary>
        public new Uri Source
        {
            get { return sourceUri; }
            set
            {
                // The lock makes the check and the add one step, so two instances setting the same
                // URI cannot both load it.
                lock (SharedDictionaries)
                {
                    sourceUri = value;

                    if (!SharedDictionaries.ContainsKey(value))
                    {
                        base.Source = value;
                        SharedDictionaries.TryAdd(value, this);
                    }
                    else
                    {
                        MergedDictionaries.Add(SharedDictionaries[value]);
                    }
                }
            }
        }
    }
}
