/*
 * Drives a closable remote-desktop tab for one source on one wall. Initialise stores the source
 * definition, subscribes to the wall's closing event through TabOpenedByWall, and copies the host
 * and port from an RGB or VNC source definition. The three RelayCommands take the remote viewer
 * SDK's error and password-request arguments: errors show a local notification, log, detach from
 * the wall and raise RemoteConnectionClosed. If the wall closes first, the tab closes itself and
 * stops the viewer. RemoteDesktopControl and CloseOwnTab are called without null checks, so both
 * must be assigned before any close path runs.
 */
using System;
using System.Collections.Generic;
using Client.Controls;
using Client.Core.Interface.Services;
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.Domain.Sources.Interfaces;
using Client.Mvvm;
using Client.Shell.Models;
using Client.Shell.Services;
using Client.WallController;
using Core.Language.Interface.Language;
using Core.Utility;
using Diagnostics.Logging;
using GalaSoft.MvvmLight.CommandWpf;
using GlavSoft.RemoteCoreSDK.Viewer;
using GlavSoft.RemoteCoreSDK.Viewer.WPF;

namespace Client.Shell.ViewModels.RemoteConnection
{
    public class RemoteConnectionTabViewModel : ViewModelBase, IRemoteConnectionTabViewModel
    {
        private readonly ILocalNotificationService localNotificationService;
        private readonly IPasswordRequestService passwordRequestService;
        /// <summary>
        /// Translated suffix built once in the constructor. Title appends it to the source name, so
        /// a source named Lobby gives "Lobby - Remote" if the translation yields "Remote".
        /// </summary>
        private readonly string titleEnding;
        /// <summary>
        /// Set on each password request from the service's PasswordEntered flag.
        /// OnAuthenticationErrorCommand shows its notification only when this is true, so a
        /// cancelled prompt leaves just the log entry.
        /// </summary>
        private bool passwordProvided;
        private ISourceDefinition sourceDefinition;
        private IWall tabOpenedByWall;
        private bool isAutoScale;

        public RemoteConnectionTabViewModel(ILocalNotificationService localNotificationService,
            IPasswordRequestService passwordRequestService, ITranslate translate)
        {
            this.localNotificationService = localNotificationService;
            this.passwordRequestService = passwordRequestService;
            this.titleEnding = " - " +
                               translate.Element("RemoteConnectionTab", "0001", "Remote");
            this.ErrorCommand = new RelayCommand<ErrorEventArgs>(this.OnErrorCommand);
            this.AuthenticationError = new RelayCommand<ErrorEventArgs>(this.OnAuthenticationErrorCommand);
            this.PasswordRequested = new RelayCommand<PasswordRequestedEventArgs>(this.OnPasswordRequestedCommand);
        }

        public event EventHandler<TemplateEditorClosedEventArgs> RemoteConnectionClosed;

        /// <summary>
        /// Reading Title before Initialise fails, because sourceDefinition is still null;
        /// SourceName falls back to an empty string instead.
        /// </summary>
        public string Title => sourceDefinition.Name + titleEnding;

        public bool CanBeClosed => true;

        public bool IsConnectionTab => false;

        public Action CloseOwnTab { get; set; }
        /// <summary>
        /// Empty until a wall has been assigned.
        /// </summary>
        public string ServerName => TabOpenedByWall?.ServerName ?? string.Empty;

        public string SourceName => sourceDefinition?.Name ?? string.Empty;

        /// <summary>
        /// Host and Port keep their defaults (null and 0) when the source has no address, has port
        /// 0, or is neither an RGB nor a VNC definition.
        /// </summary>
        public ushort Port { get; private set; }

        public string Host { get; private set; }

        public RelayCommand<ErrorEventArgs> ErrorCommand { get; }

        public RelayCommand<ErrorEventArgs> AuthenticationError { get; }

        public RelayCommand<PasswordRequestedEventArgs> PasswordRequested { get; }
        /// <summary>
        /// Write-only from outside. Both stop paths call its StopCommand, so it must be set before
        /// the user closes the tab or the wall closes.
        /// </summary>
        public RemoteDesktopControl RemoteDesktopControl { private get; set; }

        public bool IsAutoScale
        {
            get
            {
                return isAutoScale;
            }
            set
            {
                // The equality check stops redundant change notifications when the same value is
                // assigned again.
                if (isAutoScale == value)
                {
                    return;
                }

                isAutoScale = value;
                OnPropertyChanged(nameof(IsAutoScale));
            }
        }

        public IWall TabOpenedByWall
        {
            get
            {
                return this.tabOpenedByWall;
            }
            set
            {
                // Detaches from the previous wall first, so a replaced wall can no longer close
                // this tab.
                if(this.tabOpenedByWall != null)
                {
                    this.tabOpenedByWall.WallClosing -= this.OnWallClosing;
                }
                this.tabOpenedByWall = value;
                // Only the derived names are announced; no change notification is raised for
                // TabOpenedByWall itself.
                OnPropertyChanged(nameof(ServerName));
                OnPropertyChanged(nameof(SourceName));
                // The handler is attached without a null check, so the assigned wall must not be
                // null.
                this.tabOpenedByWall.WallClosing += this.OnWallClosing;
            }
        }

        /// <summary>
        /// Like Title, this needs Initialise to have run first.
        /// </summary>
        public Guid SourceDefinitionId => this.sourceDefinition.SourceDefinitionId;

        /// <summary>
        /// Must run before the tab is used. It sets the source and the wall, turns auto-scale on
        /// and fills Host and Port.
        /// </summary>
        public void Initialise(ISourceDefinition sourceDefinition, IWall wall)
        {
            this.sourceDefinition = sourceDefinition;
            this.TabOpenedByWall = wall;
            this.IsAutoScale = true;

			if (this.sourceDefinition is IRgbSourceDefinition rgbSourceDefinition)
            {
                if (ValueGuard.IsNullOrEmpty(rgbSourceDefinition.RemoteConnectionAddress) || rgbSourceDefinition.RemoteConnectionPort == 0)
                {
                    return;
                }
                Host = rgbSourceDefinition.RemoteConnectionAddress;
                Port = rgbSourceDefinition.RemoteConnectionPort;
            }
            else if (this.sourceDefinition is IVncSourceDefinition vncSourceDefinition)
            {
                if (ValueGuard.IsNullOrEmpty(vncSourceDefinition.RemoteConnectionAddress) || vncSourceDefinition.RemoteConnectionPort == 0)
                {
                    return;
                }

                this.Host = vncSourceDefinition.RemoteConnectionAddress;
                this.Port = vncSourceDefinition.RemoteConnectionPort;
            }
        }

        /// <summary>
        /// Close started by the user. It stops the viewer and detaches from the wall, so a later
        /// wall closure no longer reaches this instance. It then raises RemoteConnectionClosed with
        /// false.
        /// </summary>
        public void OnTabClosedByUser()
        {
            this.RemoteDesktopControl.StopCommand?.Execute(null);
            this.TabOpenedByWall.WallClosing -= this.OnWallClosing;
            RemoteConnectionClosed?.Invoke(this, new TemplateEditorClosedEventArgs(false));
        }
        /// <summary>
        /// Runs when the owning wall closes. The tab is closed through CloseOwnTab, the viewer is
        /// stopped, and a notification is shown whose extra body line is the tab title.
        /// </summary>
        private void OnWallClosing(object sender, EventArgs e)
        {
            this.CloseOwnTab();
            this.RemoteDesktopControl.StopCommand?.Execute(null);

            var systemNotificationInfo = new SystemNotificationInfo
                                         {
                                             HeaderId = "0128",
                                             HeaderDefaultText = "Remote Connection closed due to wall disconnection",
                                             BodyId = "0129",
                                             BodyDefaultText =
                                                 "The Remote Connection was closed automatically due to the associated wall being disconnected",
                                             ExtraBody = new List<string> { Title },
                                             Type = SystemNotificationType.WallConnectionClosed
                                         };

            this.localNotificationService.Show("SystemNotifications", systemNotificationInfo);
        }

        /// <summary>
        /// Connection failure. The notification is shown before the log entry, then the handler
        /// detaches from the wall and raises RemoteConnectionClosed.
        /// </summary>
        private void OnErrorCommand(ErrorEventArgs errorEventArgs)
        {
            this.RaiseConnectionError();

            NativeDiagnostics.Log("Connection To Remote System Failed - " + errorEventArgs.Message);
            this.TabOpenedByWall.WallClosing -= this.OnWallClosing;
            RemoteConnectionClosed?.Invoke(this, new TemplateEditorClosedEventArgs(false));
        }

        /// <summary>
        /// Authentication failure. The notification appears only when a password was entered at the
        /// last prompt; the log entry, the wall detach and the close event happen either way.
        /// </summary>
        private void OnAuthenticationErrorCommand(ErrorEventArgs obj)
        {
            if (passwordProvided)
            {
                this.RaiseAuthenticationError();
            }

            NativeDiagnostics.Log("Invalid Password provided by user for remote system");
            this.TabOpenedByWall.WallClosing -= this.OnWallClosing;
            RemoteConnectionClosed?.Invoke(this, new TemplateEditorClosedEventArgs(false));
        }

        /// <summary>
        /// The password is written to the event arguments only when the service reports one was
        /// entered; otherwise the arguments are left untouched.
        /// </summary>
        private void OnPasswordRequestedCommand(PasswordRequestedEventArgs passwordRequestedEventArgs)
        {
            var answer = this.RequestPassword();

            passwordProvided = this.passwordRequestService.PasswordEntered;

            if (passwordProvided)
            {
                passwordRequestedEventArgs.Password = answer;
            }
        }

        /// <summary>
        /// Reads the service's Answer after Ask returns. Null and empty answers both come back as
        /// an empty string.
        /// </summary>
        public string RequestPassword()
        {
            this.passwordRequestService.Ask();

            if (string.IsNullOrEmpty(this.passwordRequestService.Answer))
            {
                return string.Empty;
            }

            return this.passwordRequestService.Answer;
        }

        public void RaiseConnectionError()
        {
            var systemNotificationInfo = new SystemNotificationInfo
                                         {
                                             HeaderId = "0130",
                                             HeaderDefaultText = "Connection Error",
                                             BodyId = "0131",
                                             BodyDefaultText = "Unable to connect to server.\n{0}",
                                             Type = SystemNotificationType.ApiCallError,
                                             ExtraBody = new List<string> { $"{this.Host}:{this.Port}" }
                                         };

            this.localNotificationService.Show("SystemNotifications", systemNotificationInfo);
        }

        /// <summary>
        /// Unlike the connection error, this notification has no extra body line.
        /// </summary>
        public void RaiseAuthenticationError()
        {
            var systemNotificationInfo = new SystemNotificationInfo
                                         {
                                             HeaderId = "0132",
                                             HeaderDefaultText = "Authentication Error",
                                             BodyId = "0133",
                                             BodyDefaultText =
                                                 "Password Incorrect, Please try again or contact your administrator.",
                                             Type = SystemNotificationType.ApiCallError
                                         };

            this.localNotificationService.Show("SystemNotifications", systemNotificationInfo);
        }
    }
}
