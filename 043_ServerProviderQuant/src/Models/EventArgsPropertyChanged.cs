using System;

namespace Server.Provider.Quant.Models
{
    /// <summary>
    /// Raised when a property of <typeparamref name="T"/> has changed; carries the changed object.
    /// </summary>
    public class EventArgsPropertyChanged<T> : EventArgs
    {
        public EventArgsPropertyChanged(T target)
        {
            Target = target;
        }

        public T Target { get; }
    }
}
