/*
 * Client-side alarm feed over a duplex WCF channel. Construction registers with the service
 * through a private client object that wraps the service proxy and also receives the callbacks. It
 * then starts a background loop that calls KeepAlive at a fixed interval. Callbacks from the
 * service are forwarded to the outer object and raised as the OnAlarm and OnAlarmEnd events, while
 * GetActiveAlarms queries the current set on demand. Dispose stops the loop before it releases the
 * channel.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Diagnostics.Sdk.Utilities;

namespace Diagnostics.Sdk.Alarms
{
    public sealed class RemoteAlarmSource
        : IDisposable
    {
        private bool _isDisposed;
        private readonly TimeSpan _keepAliveTime;
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly Task _keepAliveTask;
        private readonly RemoteAlarmSourceClient _alarmSourceClient;

        public RemoteAlarmSource(EndpointAddress endpointAddress, Binding channelBinding, double keepAliveTimeInSeconds = 2.0)
        {
            if (endpointAddress == null)
                throw new ArgumentNullException(nameof(endpointAddress));
            if (channelBinding == null)
                throw new ArgumentNullException(nameof(channelBinding));
            // The interval must be at least 0.1 seconds; the default sends a keep-alive every two
            // seconds.
            if (keepAliveTimeInSeconds < 0.1)
                throw new ArgumentOutOfRangeException(nameof(keepAliveTimeInSeconds), "Keep alive time must be greater than 0.1 seconds");

            _alarmSourceClient = new RemoteAlarmSourceClient(this, endpointAddress, channelBinding);
            // If Register throws, the client and its channel factory are released before the
            // exception is rethrown, because the caller never receives this object to dispose it.
            try
            {
                _alarmSourceClient.Register();
            }
            catch
            {
                _alarmSourceClient.Dispose();
                throw;
            }

            _keepAliveTime = TimeSpan.FromSeconds(keepAliveTimeInSeconds);
            _cancellationTokenSource = new CancellationTokenSource();
            // The loop starts only after Register has succeeded, so keep-alives are never sent for
            // a client that failed to register.
            _keepAliveTask = Task.Run(KeepAliveLoop, _cancellationTokenSource.Token);
        }

        /// <summary>
        /// Finalises an instance of the <see cref="RemoteAlarmSource"/> class.
        /// </summary>
        ~RemoteAlarmSource()
        {
            // The finaliser path releases nothing managed; it only marks the object disposed.
            Dispose(false);
        }

        /// <summary>
        /// Raised synchronously on the thread that delivers the service callback, with this object
        /// as sender.
        /// </summary>
        public event EventHandler<Alarm> OnAlarm;

        public event EventHandler<Alarm> OnAlarmEnd;

        public IReadOnlyList<Alarm> GetActiveAlarms()
        {
            ThrowIfDisposed();

            // The array returned by the service is exposed as a read-only list, and the call goes
            // over the shared channel held by RemoteService.
            return _alarmSourceClient.GetActiveAlarms();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        internal void HandleOnAlarm(Alarm alarm)
        {
            OnAlarm?.Invoke(this, alarm);
        }

        internal void HandleOnAlarmEnd(Alarm alarm)
        {
            OnAlarmEnd?.Invoke(this, alarm);
        }

        private void Dispose(bool isDisposing)
        {
            if (_isDisposed)
                return;

            if (isDisposing)
            {
                // Cancelling and then waiting ensures no KeepAlive call is in flight when the
                // client is disposed. The loop's delay ignores the token, so this wait can block
                // for up to one keep-alive interval. An AggregateException is swallowed, such as
                // one raised when the task was cancelled before it started.
                _cancellationTokenSource.Cancel();
                try
                {
                    _keepAliveTask.Wait();
                }
                catch (AggregateException)
                {
                }
                _keepAliveTask.Dispose();
                _alarmSourceClient.Dispose();
            }

            _isDisposed = true;
        }

        private async Task KeepAliveLoop()
        {
            while (!_cancellationTokenSource.IsCancellationRequested)
            {
                // The check after the delay stops a keep-alive from being sent once Dispose has
                // requested cancellation.
                await Task.Delay(_keepAliveTime).ConfigureAwait(false);
                if (_cancellationTokenSource.IsCancellationRequested)
                    break;
                try
                {
                    // Failures are ignored so that one lost keep-alive does not end the loop. The
                    // next call goes through RemoteService, which reopens a channel that has
                    // closed or faulted.
                    _alarmSourceClient.KeepAlive();
                }
                catch (Exception)
                {
                }
            }
        }

        private void ThrowIfDisposed()
        {
            if (_isDisposed)
                throw new ObjectDisposedException(GetType().FullName);
        }

        /// <summary>
        /// Implements the service contract by passing each call to RemoteService, and the callback
        /// contract by forwarding to the parent. It passes itself as the callback context to the
        /// duplex factory, which is what routes server pushes to these methods.
        /// </summary>
        private sealed class RemoteAlarmSourceClient
            : IDisposable, IRemoteAlarmService, IAlarmServiceCallback
        {
            private bool _isDisposed;
            private readonly RemoteAlarmSource _parent;
            private readonly RemoteService<IRemoteAlarmService> _remoteAlarmService;

            public RemoteAlarmSourceClient(RemoteAlarmSource parent, EndpointAddress endpointAddress, Binding channelBinding)
            {
                if (parent == null)
                    throw new ArgumentNullException(nameof(parent));
                if (endpointAddress == null)
                    throw new ArgumentNullException(nameof(endpointAddress));
                if (channelBinding == null)
                    throw new ArgumentNullException(nameof(channelBinding));

                _parent = parent;
                _remoteAlarmService = new RemoteService<IRemoteAlarmService>(endpointAddress, channelBinding, this);
            }

            ~RemoteAlarmSourceClient()
            {
                Dispose(false);
            }

            public void Register()
            {
                ThrowIfDisposed();
                _remoteAlarmService.DoRemoteOperation(service => service.Register());
            }

            public void KeepAlive()
            {
                ThrowIfDisposed();
                _remoteAlarmService.DoRemoteOperation(service => service.KeepAlive());
            }

            public Alarm[] GetActiveAlarms()
            {
                ThrowIfDisposed();
                return _remoteAlarmService.DoRemoteOperation(service => service.GetActiveAlarms());
            }

            public void OnAlarm(Alarm alarm)
            {
                _parent.HandleOnAlarm(alarm);
            }

            public void OnAlarmEnd(Alarm alarm)
            {
                _parent.HandleOnAlarmEnd(alarm);
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            private void Dispose(bool isDisposing)
            {
                if (_isDisposed)
                    return;

                // Only explicit disposal touches the RemoteService; on the finaliser path it is
                // left to its own finaliser.
                if (isDisposing)
                    _remoteAlarmService.Dispose();

                _isDisposed = true;
            }

            private void ThrowIfDisposed()
            {
                if (_isDisposed)
                    throw new ObjectDisposedException(GetType().FullName);
            }
        }
    }
}
