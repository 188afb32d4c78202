/*
 * Main window that the bootstrapper gives the view model, that asks for confirmation before it
 * closes, and that opens a local help page for the chosen language.
 */
using Core.Utility.Interfaces;
using Core.Utility.Models;
using Security.Client.Models.RoleModels;
using MahApps.Metro.Controls;
using System.ComponentModel;
using System.Windows;
using System.IO;
using System.Diagnostics;

namespace Security.Client.AdministrationClient
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : MetroWindow, IMainWindow
	{
		private readonly IUserSettings userSettings;
		private readonly IConfirmOnDirtyOperation roleChange;

		public MainWindow(IConfirmOnDirtyOperation changeModel, IUserSettings userSettings)
		{
			InitializeComponent();
			roleChange = changeModel;
			this.userSettings = userSettings;
		}

		/// <summary>
		/// The explicit members pass straight to the WPF window, which lets the bootstrapper set
		/// the DataContext through the interface.
		/// </summary>
		object IMainWindow.DataContext
		{
			get { return base.DataContext; }
			set { base.DataContext = value; }
		}

		void IMainWindow.Show()
		{
			base.Show();
		}

		private void MainWindow_OnClosing(object sender, CancelEventArgs e)
		{
			// ConfirmAction with Quit decides the result: false cancels the close, and true lets
			// it go on and shuts the whole application down, which also raises App.OnExit.
			e.Cancel = !roleChange.ConfirmAction(SecurityActionType.Quit);
			if (!e.Cancel)
			{
				Application.Current.Shutdown();
			}
		}

		private void HelpButton_Click(object sender, RoutedEventArgs e)
		{
			string Language = userSettings.Get<string>(UserSettingKeys.ApplicationLanguage);
			// Built from the current working directory, not the executable's folder; with a
			// language of en-GB it is the folder Translations\en-GB\Help under that directory, and
			// if it or URM.htm is missing the click does nothing.
			var HelpFolderPath = Directory.GetCurrentDirectory() + @"\Translations\" + Language + @"\Help";
			if (Directory.Exists(HelpFolderPath))
			{
				if (File.Exists(Directory.GetCurrentDirectory() + @"\Translations\" + Language + @"\Help\URM.htm"))
				{
					// Starting the .htm file opens it in whatever program is associated with that
					// file type.
					System.Diagnostics.Process.Start(new ProcessStartInfo { FileName = Directory.GetCurrentDirectory() + @"\Translations\" + Language + @"\Help\URM.htm", WindowStyle = ProcessWindowStyle.Normal });
				}
			}
		}
	}
}
