/*
 * A Queue that raises CollectionChanged when items are added, removed or cleared, so bound views
 * can follow it. Enqueue, Dequeue and Clear hide the base methods and fire the event after the
 * base call succeeds. PropertyChanged is exposed only through the interface and is raised only by
 * whatever calls OnPropertyChanged.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Core.Utility
{
    [DataContract]
    public class ObservableQueue<T> : Queue<T>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        public ObservableQueue()
            : base()
        {
        }

        /// <summary>
        /// Filling the queue from a collection raises no event.
        /// </summary>
        public ObservableQueue(IEnumerable<T> collection)
            : base(collection)
        {
        }

        public ObservableQueue(List<T> list)
            : base(list)
        {
        }

        public virtual event NotifyCollectionChangedEventHandler CollectionChanged;

        protected virtual event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The explicit implementation routes interface subscribers to the protected event, so
        /// subclasses can raise it.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { PropertyChanged += value; }
            remove { PropertyChanged -= value; }
        }
        /// <summary>
        /// These members hide rather than override the Queue members, so calls made through a
        /// Queue&lt;T&gt; reference change the queue without raising any event.
        /// </summary>
        public virtual new void Clear()
        {
            base.Clear();

            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public virtual new T Dequeue()
        {
            // An empty queue throws here before any event is raised.
            var item = base.Dequeue();

            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item));

            return item;
        }

        public virtual new void Enqueue(T item)
        {
            base.Enqueue(item);

            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
        }

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            this.RaiseCollectionChanged(e);
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            this.RaisePropertyChanged(e);
        }

        private void RaiseCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            CollectionChanged?.Invoke(this, e);
        }

        private void RaisePropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }
    }
}
