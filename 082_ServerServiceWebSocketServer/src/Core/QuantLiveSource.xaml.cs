using System.Windows.Controls;

namespace Server.Service.WebSocketServer.Core
{
    /// <summary>
    /// Interaction logic for QuantLiveSource.xaml
    /// </summary>
    public partial class QuantLiveSource : UserControl
    {
        public QuantLiveSource()
        {
            InitializeComponent();
        }
    }
}
