/*
 * Code-behind with no logic beyond loading its XAML-defined content in the constructor.
 */
using System.Windows;
using System.Windows.Controls;

using Client.Shell.ViewModels;
using GalaSoft.MvvmLight.Messaging;

namespace Client.Shell.Views
{
    public partial class UserSettingsView : UserControl
    {
        public UserSettingsView()
        {
            InitializeComponent();
        }
    }
}
