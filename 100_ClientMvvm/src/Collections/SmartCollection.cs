using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Client.Mvvm
{
    /// <summary>
    /// An observable collection whose contents can be replaced in one go: Reset swaps every item and
    /// raises a single Reset notification instead of one per item.
    /// </summary>
    public class SmartCollection<T> : ObservableCollection<T>
    {
        public void Reset(IEnumerable<T> range)
        {
            this.Items.Clear();
            foreach (var item in range)
            {
                this.Items.Add(item);
            }

            this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.Count)));
            this.OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
