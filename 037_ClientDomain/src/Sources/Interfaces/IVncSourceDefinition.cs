/*
 * Declares a VNC source contract that adds a settable remote address and port to
 * ISourceDefinition.
 */
using System.ComponentModel;

namespace Client.Domain.Sources.Interfaces
{
    public interface IVncSourceDefinition : ISourceDefinition, INotifyPropertyChanged
    {
        ushort RemoteConnectionPort { get; set; }

        string RemoteConnectionAddress { get; set; }
    }
}
