using System.ComponentModel;
using System.Windows.Media.Imaging;

namespace Client.Domain.Sources.Interfaces
{
    /// <summary>
    /// Core information for the client to understand a Quant.
    /// </summary>
    public interface IQuantSourceDefinition : ISourceDefinition, INotifyPropertyChanged
    {
        string DesktopName { get; set; }

        /// <summary>
        /// Gets and Sets whether the window is all virtual desktops or not, regardless if supported or not.
        /// </summary>
        bool IsPinned { get; set; }

        BitmapFrame WindowIcon { get; }

        string WindowIconBase64 { get; set; }

        string WindowTitle { get; set; }
    }
}
