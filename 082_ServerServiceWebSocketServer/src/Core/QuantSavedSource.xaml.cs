/*
 * Control for one saved source. It shows the name and tooltip of its QuantSourceWindow. Start and
 * Show ask QuantSourceLauncher for a window handle id and record it, and Stop asks the launcher to
 * release the newest one. The launcher calls ReleaseWHandle back to drop the id and refresh the
 * Stop label. ShowLaunchErrorMessage fades an error text in and then out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Server.Domain.Models.Sources;

namespace Server.Service.WebSocketServer.Core
{
	public partial class QuantSavedSource : UserControl
	{
		public QuantSourceWindow Qsw { get; private set; }


		/// <summary>
		/// Ids obtained by this control, in request order; their count appears on the Stop button.
		/// </summary>
		private List<int> _wHandleIdList = new List<int>();

		public QuantSavedSource(QuantSourceWindow qsw)
		{
			InitializeComponent();
			Qsw = qsw;
			Name_lb.Content = Qsw.PrettyName;
			Main_grid.ToolTip = Qsw.ToString();

			Main_grid.ToolTipOpening += Main_grid_ToolTipOpening;
		}

		/// <summary>
		/// Rebuilt each time the tooltip opens, so changes to Qsw show up.
		/// </summary>
		private void Main_grid_ToolTipOpening(object sender, ToolTipEventArgs e)
		{
			Main_grid.ToolTip = Qsw.ToString();
		}

		private void Start_btn_Click(object sender, RoutedEventArgs e)
		{
			if (QuantSourceLauncher.RequestSource(this, out int wHandleId))
			{
				_wHandleIdList.Add(wHandleId);
				UpdateStopBtnUI();
			}
		}

		private void Show_btn_Click(object sender, RoutedEventArgs e)
		{
			if (QuantSourceLauncher.RequestPositionWindow(this, out int wHandleId))
			{
				_wHandleIdList.Add(wHandleId);
				UpdateStopBtnUI();
			}
		}

		/// <summary>
		/// Releases only the newest id. The id leaves the list when the launcher calls
		/// ReleaseWHandle, not here.
		/// </summary>
		private void Stop_btn_Click(object sender, RoutedEventArgs e)
		{
			if (_wHandleIdList.Count > 0)
			{
				QuantSourceLauncher.ReleaseWHandle(_wHandleIdList.Last());
			}
		}

		public void ReleaseWHandle(int wHandleId)
		{
			_wHandleIdList.Remove(wHandleId);
			UpdateStopBtnUI();
		}

		public void UpdateStopBtnUI()
		{
			if (_wHandleIdList.Count == 0)
			{
				Stop_btn.Content = "Stop";
			}
			else
			{
				// For example, two open handles give "Stop(2)".
				Stop_btn.Content = string.Format("Stop({0})", _wHandleIdList.Count);
			}
		}

		/// <summary>
		/// With the defaults, the label fades in over 1 s, starts fading out 2 s after the call and
		/// is hidden about 3 s after it. SnapshotAndReplace on the first animation cancels any
		/// earlier message's fades.
		/// </summary>
		public void ShowLaunchErrorMessage(string msgStr, double duration_ms = 2000, double fade_ms = 1000)
		{
			Error_lbl.Content = msgStr;
			Error_lbl.Visibility = Visibility.Visible;

			DoubleAnimation anim = new DoubleAnimation();
			ExponentialEase easeFunction = new ExponentialEase();
			easeFunction.EasingMode = EasingMode.EaseOut;
			easeFunction.Exponent = 12;
			anim.EasingFunction = easeFunction;


			anim.To = 1;
			anim.Duration = new Duration(TimeSpan.FromMilliseconds(fade_ms));

			Error_lbl.BeginAnimation(OpacityProperty, anim, HandoffBehavior.SnapshotAndReplace);

			anim = new DoubleAnimation();
			anim.EasingFunction = easeFunction;


			anim.To = 0;
			// The cast drops fractional milliseconds.
			anim.BeginTime = new TimeSpan(0, 0, 0, 0, (int)duration_ms);
			anim.Duration = new Duration(TimeSpan.FromMilliseconds(fade_ms));

			anim.Completed += (s, e) =>
			{
				Error_lbl.Visibility = Visibility.Hidden;
				Error_lbl.Content = "";
			};

			// Compose keeps the fade-in running and adds the delayed fade-out after it.
			Error_lbl.BeginAnimation(OpacityProperty, anim, HandoffBehavior.Compose);
		}
	}

}
