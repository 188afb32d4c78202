using System.Windows.Controls;
using System.Windows.Input;

namespace Client.Shell.ConnectionTab.Views
{
    public partial class ServerListView
    {
        public ServerListView()
        {
            this.InitializeComponent();
            
        }

        void UIElement_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Expanders in WPF by default don't toggle expanded state whem clicked on the header. This
            // function checks whether a button has been clicked, and execute that button's command instead
            var expander = sender as Expander;

            if (expander?.Header is Grid grid)
            {
                foreach (var item in grid.Children)
                {
                    if (item is Button button && button.Name == "ExpanderSelectionButton")
                    {
                        if (button != null)
                            button.Command.Execute(button.CommandParameter);
                    }
                }
            }
        }
    }
}
