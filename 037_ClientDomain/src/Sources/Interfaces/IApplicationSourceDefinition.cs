using System.ComponentModel;
using System.Windows.Media.Imaging;

namespace Client.Domain.Sources.Interfaces
{
    /// <summary>
    /// Most basic <see cref="ISourceDefinition" /> for placeholder implementation.
    /// </summary>
    public interface IApplicationSourceDefinition : ISourceDefinition, INotifyPropertyChanged
    {
        /// <summary>
        /// The icon of the application
        /// </summary>
        BitmapFrame ApplicationIcon { get; }

        /// <summary>
        /// The icon of the application Base64 Encoded
        /// </summary>
        string ApplicationIconBase64 { get; set; }

        /// <summary>
        /// Flag to determine if this Application's window has been opened
        /// </summary>
        bool IsOpen { get; set; }
    }
}
