/*
 * Enforces a single running server instance through a named mutex and releases it at shutdown.
 * VerifySingleInstanceAsync creates the mutex and tries to claim it without waiting. The outcome
 * is stored in mutexClaimed, which both release methods check, so releasing does nothing unless
 * verification claimed the mutex. If the claim fails, the service shows a branded message box and
 * throws AbortApplicationStartupException so startup stops. Creation, claim and release all run
 * through the UI thread service, so acquiring and releasing happen on the same thread.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Infrastructure.Internals;
using Core.Utility.Exceptions;
using Core.Utility.Interfaces;
using DesktopServer.Services.Interfaces;
using NLog;
using Shared.Branding.Infrastructure;
using System.Windows;

// ReSharper disable InconsistentNaming

namespace DesktopServer.Services
{
    internal sealed class MutexService : IMutexService
    {
        /// <summary>
        /// The Global\ prefix places the name in the machine-wide namespace, so instances in other
        /// user sessions collide with it too.
        /// </summary>
        private const string DesktopServerMutexName = "Global\\{6B20ABA5-62F2-4036-98F6-4076BFE18A56}";

        private readonly IMessageBoxWrapper messageBoxWrapper;
        private readonly IMutexWrapperFactory mutexWrapperFactory;
        private readonly IBrandingBootstrapper branding;
        private readonly IWpfUiThreadService wpfUiThreadService;

        private IMutexWrapper desktopServerMutex = null;
        /// <summary>
        /// Written only during verification. It gates both release methods.
        /// </summary>
        private bool mutexClaimed;

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public MutexService(IMessageBoxWrapper messageBoxWrapper, IMutexWrapperFactory mutexWrapperFactory, IBrandingBootstrapper branding, IWpfUiThreadService wpfUiThreadService)
        {
            this.messageBoxWrapper = messageBoxWrapper;
            this.mutexWrapperFactory = mutexWrapperFactory;
            this.branding = branding;
            this.wpfUiThreadService = wpfUiThreadService;
        }

        public async Task VerifySingleInstanceAsync()
        {
            try
            {
                Logger.Info("Performing single instance verification...");
                await wpfUiThreadService.RunOnUiThreadBlockingClientAsync(() =>
                {
                    // The out value is discarded, so ownership is decided only by the zero-timeout
                    // WaitOne. That call returns false at once when another process holds the
                    // mutex.
                    desktopServerMutex = mutexWrapperFactory.Create(false, DesktopServerMutexName, out var _);
                    mutexClaimed = desktopServerMutex.WaitOne(0);
                });
            }
            catch (AbandonedMutexException)
            {
                // Ignore "abandoned mutex" errors.. just consider them owned.
                mutexClaimed = true;
            }
            catch (Exception ex)
            {
                // Any other failure, such as the mutex not being created, is logged and treated as
                // another instance running. Startup is then aborted below.
                Logger.Error(ex);
                mutexClaimed = false;
            }

            if (!mutexClaimed)
            {
                var applicationTag = branding.OEMStrings["OEM_APPLICATION_TAG"];
                messageBoxWrapper.Show($"{applicationTag} Server Already Running", $"{applicationTag} Server Error", MessageBoxButton.OK, MessageBoxImage.Hand);

                // This propagates to the caller of VerifySingleInstanceAsync after the user has
                // dismissed the message box.
                throw new AbortApplicationStartupException($"{applicationTag} Server Already Running");
            }
        }

        /// <summary>
        /// Awaitable release, called by ShutdownAsync. Errors are logged rather than thrown, so the
        /// shutdown sequence continues.
        /// </summary>
        public async Task ReleaseMutexAsync()
        {
            if (!mutexClaimed)
                return;

            try
            {
                await wpfUiThreadService.RunOnUiThreadBlockingClientAsync(() =>
                {
                    // The null-conditional covers the case where creation threw before the field
                    // was assigned.
                    desktopServerMutex?.ReleaseMutex();
                });
                Logger.Debug($"Server mutex released");
            }
            catch (Exception e)
            {
                Logger.Error(e, $"Failed to release server mutex");
            }
        }

        /// <summary>
        /// Synchronous counterpart of ReleaseMutexAsync for callers that cannot await. It uses the
        /// same claim check and logs errors the same way.
        /// </summary>
        public void ReleaseMutex()
        {
            if (!mutexClaimed)
                return;

            try
            {
                wpfUiThreadService.RunOnUiThreadBlockingClient(() =>
                {
                    desktopServerMutex?.ReleaseMutex();
                });
                Logger.Debug($"Server mutex released");
            }
            catch (Exception e)
            {
                Logger.Error(e, $"Failed to release server mutex");
            }
        }
    }
}
