/*
 * Declares the contract for an RGB source: input number, streaming state and remote endpoint, on
 * top of ISourceDefinition.
 */
using System.ComponentModel;

namespace Client.Domain.Sources.Interfaces
{
    public interface IRgbSourceDefinition : ISourceDefinition, INotifyPropertyChanged
    {
        int InputNumber { get; set; }

        bool IsStreaming { get; set; }

        bool IsStreamingSupported { get; }

        string RemoteConnectionAddress { get; set; }

        ushort RemoteConnectionPort { get; set; }

        string StreamUri { get; set; }

        /// <summary>
        /// IsActive is get-only on ISourceDefinition, so this method is how callers change it here.
        /// </summary>
        void SetIsActive(bool value);
    }
}
