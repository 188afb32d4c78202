/*
 * Contract for objects that raise SourcePropertyChanged with SourcePropertyChangedEventArgs.
 */
using System;

namespace Server.Provider.Utility
{
    public interface INotifySourcePropertyChange
    {
        event EventHandler<SourcePropertyChangedEventArgs> SourcePropertyChanged;
    }
}
