/*
 * WPF window that passes its native window handle to the QuantSourceLauncher it was given once it
 * has loaded.
 */
using System;
using System.Windows;
using System.Windows.Interop;

namespace Server.Service.WebSocketServer.Core
{
	public partial class FollowWindow : Window
	{
		private readonly QuantSourceLauncher qsl;
		private IntPtr followHwnd;

		public FollowWindow(QuantSourceLauncher qsl)
		{
			this.qsl = qsl;

			InitializeComponent();
			this.Title = "QuantFollowWindow";
			Loaded += HostWindow_Loaded;
		}

		/// <summary>
		/// The handle is read in Loaded because by then the native window exists.
		/// </summary>
		private void HostWindow_Loaded(object sender, RoutedEventArgs e)
		{
			var interop = new WindowInteropHelper(this);
			followHwnd = interop.Handle;

			qsl.OnHwnd(followHwnd);
		}
	}
}
