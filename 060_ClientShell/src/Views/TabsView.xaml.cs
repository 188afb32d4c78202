using System.Windows.Controls;

namespace Client.Shell.Views
{
	/// <summary>
    /// A view that provides tab items to be embedded in the WallView.
	/// </summary>
    public partial class TabsView : UserControl
    {
		/// <summary>
        /// An empty constructor needed so that this user control can be used in XAML.
		/// </summary>
        public TabsView()
        {
            InitializeComponent();
        }          
    }
}
