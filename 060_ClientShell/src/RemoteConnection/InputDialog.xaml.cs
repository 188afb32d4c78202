using System.Windows;

namespace Client.Shell.RemoteConnection
{
    public partial class InputDialog : Window, IInputDialog
    {
        /// <summary>
        /// Modal password prompt whose Answer holds the text of the password box, and which records
        /// whether OK was pressed.
        /// </summary>
        public InputDialog()
        {
            InitializeComponent();
        }

        public string Answer => Password.Password;

        public bool PasswordEntered { get; private set; }

        /// <summary>
        /// PasswordEntered is reset before each modal show, so a previous OK does not carry over
        /// when the dialog is cancelled.
        /// </summary>
        public void Show()
        {
            PasswordEntered = false;
            ShowDialog();
        }

        private void DialogOk_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a modal window closes it, which ends ShowDialog.
            DialogResult = true;
            PasswordEntered = true;
        }

        private void Window_ContentRendered(object sender, System.EventArgs e)
        {
            // This runs after rendering, so any preset password is selected and ready to be
            // overwritten.
            Password.SelectAll();
            Password.Focus();
        }
    }
}
