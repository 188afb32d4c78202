using System.ComponentModel;
using System.Drawing;

namespace Client.Domain.Sources.Interfaces
{
    /// <summary>
    /// Core information for a source that can be cropped.
    /// </summary>
    public interface ICropSourceDefinition : ISourceDefinition, INotifyPropertyChanged
    {
        /// <summary>
        /// The area in which to crop the source.
        /// </summary>
        Rectangle CropRectangle { get; set; }

        /// <summary>
        /// This is the total width and height of the source can be used for cropping.
        /// </summary>
        Size OriginalSourceSize { get; set; }

        /// <summary>
        /// Will clear or refresh the active state.
        /// </summary>
        void RefreshActiveState();
    }
}
