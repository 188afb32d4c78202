/*
 * Tracks Quant source window requests by a positive handle id and relays them to the connected
 * client through the socket server. Each launcher registers itself in a static map under a fresh
 * id, sends a request-source-window message, and may show a FollowWindow whose hwnd later triggers
 * a request-position-window message. Dispose is the single teardown path: it unregisters, sends a
 * close-window message, closes the FollowWindow and releases the handle on the saved source.
 * SocketServer must be set before Init, and a lost connection disposes every open launcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Server.Domain.Models.Sources;
using WallControlMessaging.Messages;

namespace Server.Service.WebSocketServer.Core
{
    public class QuantSourceLauncher
    {
        public static void Init()
        {
            SocketServer.OnLostConnection += SocketServer_OnLostConnection;
        }

        /// <summary>
        /// Dispose removes the entry, so the list is rebuilt on each pass and indexed from the end.
        /// With 3 entries, i=3 disposes index 2 and leaves 2, then i=2 disposes index 1, and so on.
        /// </summary>
        static void SocketServer_OnLostConnection(object sender, EventArgs e)
        {
            for (int i = _openLaunchers.Count; i > 0; i--)
            {
                _openLaunchers.Values.ToList()[i - 1].Dispose();
            }
            _openLaunchers.Clear();
        }

        public static ISocketServer SocketServer { get; set; }

        /// <summary>
        /// Requests the source window without showing a FollowWindow. It returns false and disposes
        /// when the id is not positive, which the constructor sets to -1 after a failed send.
        /// </summary>
        public static bool RequestSource(QuantSavedSource qss, out int wHandleId)
        {
            QuantSourceLauncher qsl = new QuantSourceLauncher(qss, false/*showimmediately*/);
            wHandleId = qsl.WHandleId;
            if (qsl.WHandleId <= 0)
            {//Quant 'connection' is not ready
                qss.ShowLaunchErrorMessage("Quant is not running", 2000, 1000);
                qsl.Dispose();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same as RequestSource, but the FollowWindow is shown at once, and its hwnd then drives
        /// the position request in OnHwnd.
        /// </summary>
        public static bool RequestPositionWindow(QuantSavedSource qss, out int wHandleId)
        {
            QuantSourceLauncher qsl = new QuantSourceLauncher(qss, true);
            wHandleId = qsl.WHandleId;
            if (qsl.WHandleId <= 0)
            {//Quant 'connection' is not ready
                qss.ShowLaunchErrorMessage("Quant is not running", 2000, 1000);
                qsl.Dispose();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true only if the id was still registered. Dispose then sends the close message
        /// and releases the handle.
        /// </summary>
        public static bool ReleaseWHandle(int wHandleId)
        {
            QuantSourceLauncher qsl;
            if (_openLaunchers.TryGetValue(wHandleId, out qsl))
            {
                qsl.Dispose();
                return true;
            }
            return false;//was not present
        }

        /// <summary>
        /// The client reported that the requested window failed. Its error text is shown on the
        /// source and the launcher is torn down; unknown ids are logged and ignored.
        /// </summary>
        public static void Cmd_MsgWcRequestSourceWindowFailed(MsgWcRequestSourceWindowFailed msg)
        {
            QuantSourceLauncher qsl;
            if (!_openLaunchers.TryGetValue(msg.WhandleId, out qsl))
            {
                MLog.LogError($"Cmd_MsgWcRequestSourceWindowFailed(): failed as {msg.WhandleId} was not present");
                return;
            }

            qsl._qss.ShowLaunchErrorMessage(msg.ErrorStr, 2000, 1000);
            qsl.Dispose();
        }

        /// <summary>
        /// A close from the client disposes the launcher, and that Dispose also sends a close
        /// message for the same id.
        /// </summary>
        public static void Cmd_MsgWcCloseWindow(MsgWcCloseWindow msg)
        {
            QuantSourceLauncher qsl;
            if (!_openLaunchers.TryGetValue(msg.WhandleId, out qsl))
                return;
            
            qsl.Dispose();
        }

        public int WHandleId { get; private set; }
        public IntPtr FollowHwnd { get; private set; }
        public FollowWindow FollowWindow { get; private set; }
        public bool IsRendered { get; private set; }

        private QuantSavedSource _qss;
        private QuantSourceWindow _qsw { get { return _qss.Qsw; } }
        /// <summary>
        /// Membership in this map is what Dispose and OnHwnd test to tell a live launcher from a
        /// disposed one.
        /// </summary>
        private static Dictionary<int, QuantSourceLauncher> _openLaunchers = new Dictionary<int, QuantSourceLauncher>();
        /// <summary>
        /// Ids start at 1 and only increase, so a value of 0 or less never names a registered
        /// launcher.
        /// </summary>
        private static int _nextWHandleId = 1;

        public QuantSourceLauncher(QuantSavedSource qss, bool showImmediately)
        {
            _qss = qss;
            IsRendered = showImmediately;
            this.WHandleId = _nextWHandleId;
            _nextWHandleId++;
            // Registered before the send, so that the Dispose after a failed send finds the entry
            // and removes it.
            _openLaunchers.Add(this.WHandleId, this);
            WallControlMessage wcmsg = new MsgWcRequestSourceWindow(this.WHandleId, qss.Qsw.ScDId, qss.Qsw.ScId, qss.Qsw.PreloadId, qss.Qsw.FullExePath, qss.Qsw.FullFilePath, qss.Qsw.Title, qss.Qsw.AreaUnscaled_rDuVmm);
            if (SocketServer.TrySend(wcmsg))
            {//will grab before show
                if (showImmediately)
                {
                    this.FollowWindow = new FollowWindow(this);
                    // update based on followWindow closed
                    this.FollowWindow.Closing += FollowWindow_Closing;
                    try
                    {
                        this.FollowWindow.Show();
                    }
                    catch
                    {
                        qss.ShowLaunchErrorMessage("Internal error", 2000, 1000);
                        Dispose();
                    }
                }
            }
            else
            {//Quant 'connection' is not ready
                qss.ShowLaunchErrorMessage("Quant is not running", 2000, 1000);
                Dispose();
                // Set after Dispose, which needs the real id to unregister. The value -1 tells the
                // static Request methods that the launch failed.
                this.WHandleId = -1;
            }
        }

        /// <summary>
        /// Unhooks first so this handler runs once, then disposes. Because FollowWindow is now
        /// null, Dispose does not call Close again.
        /// </summary>
        void FollowWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.FollowWindow.Closing -= FollowWindow_Closing;
            this.FollowWindow = null;
            Dispose();
        }

        /// <summary>
        /// Receives the FollowWindow's handle and asks the client to position the source window
        /// with it, unless the launcher was already disposed.
        /// </summary>
        public void OnHwnd(IntPtr followHwnd)
        {
            this.FollowHwnd = followHwnd;
            if (_openLaunchers.ContainsKey(this.WHandleId))
            {//not disposed
                WallControlMessage wcmsg = new MsgWcRequestPositionWindow(this.WHandleId, this.FollowHwnd);
                if (!SocketServer.TrySend(wcmsg))
                {
                    _qss.ShowLaunchErrorMessage("Quant is not running", 2000, 1000);
                    Dispose();
                }
            }
            // else disposed
        }

        public void Dispose()
        {
            // Removing the id first makes any repeat call return here, including the one from
            // FollowWindow_Closing that the Close below triggers.
            if (!_openLaunchers.ContainsKey(this.WHandleId))
                return;
            _openLaunchers.Remove(this.WHandleId);
            WallControlMessage wcmsg = new MsgWcCloseWindow(this.WHandleId);
            // The send result is ignored, so teardown continues even with no connection.
            SocketServer.TrySend(wcmsg);
            if (this.FollowWindow != null)
            {
                try
                {
                    this.FollowWindow.Close();
                }
                catch { }
            }
            _qss.ReleaseWHandle(this.WHandleId);
        }
    }
}
