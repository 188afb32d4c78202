/*
 * Code-behind that moves keyboard focus into the server address field whenever the add-server view
 * becomes visible.
 */
using System.Threading.Tasks;
using System.Windows;
using Core.Utility;
using Core.Infrastructure.Internals;

namespace Client.Shell.ConnectionTab.Views
{
    public partial class AddNewServerView
    {
        private readonly WpfUiThreadService service;

        public AddNewServerView()
        {
            this.InitializeComponent();
            this.service = new WpfUiThreadService();
        }

        void UIElement_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a transition to visible continues; hiding the view does nothing.
            if (! (e.NewValue is bool visible))
                return;
            if (!visible)
                return;

            // A background task waits 200 ms and then calls Focus on the UI thread, because WPF
            // controls must be touched from the thread that owns them.
            var task = new Task(() =>
            {
                // Ensure popup is open before we try to call focus() on the server address field
                System.Threading.Thread.Sleep(200);
                service.RunOnUiThread(() => { ServerAddressField.Focus(); });
            });
            task.Start();
        }
    }
}
