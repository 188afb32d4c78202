/*
 * Contract for a UI element holding settable content for one ISourceInstance and raising Unloaded.
 */
using System.Windows;
using Server.Domain.Models.Sources;

namespace Server.Provider.Utility
{
    public interface IProviderSourceWrapper
    {
        event RoutedEventHandler Unloaded;

        object Content { get; set; }
        
        ISourceInstance SourceInstance { get; }
    }
}
