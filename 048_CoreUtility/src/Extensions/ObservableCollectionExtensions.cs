/*
 * Appends each input element in order through Add, so subscribers get one Add notification per
 * element rather than a single batch.
 */
namespace Core.Utility.Extensions
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public static class ObservableCollectionExtensions
    {
        public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> input)
        {
            foreach (var element in input)
            {
                collection.Add(element);
            }
        }
    }
}
