/*
 * ResourceDictionary that loads each source URI only once per process: the first instance given a
 * URI loads it and caches itself in a static map, and later instances merge that cached dictionary
 * instead of loading it again.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows;

namespace Core.Utility.WPF
{
    public class SharedResourceDictionary : ResourceDictionary
    {
        private static readonly ConcurrentDictionary<Uri, ResourceDictionary> SharedDictionaries;

        static SharedResourceDictionary()
        {
            SharedDictionaries = new ConcurrentDictionary<Uri, ResourceDictionary>();
        }
        private Uri sourceUri;

        public new Uri Source
        {
            get { return sourceUri; }
            set
            {
                // The lock makes the check-then-add step atomic across threads, so two instances
                // cannot both load the same URI.
                lock (SharedDictionaries)
                {
                    sourceUri = value;

                    if (SharedDictionaries.ContainsKey(value) == false)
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
