/*
 * Wraps a WCF channel factory for a service contract and keeps one shared client channel. That
 * channel is reused while it stays open and is replaced when it closes or faults. The synchronous
 * DoRemoteOperation overloads get that channel, run the caller's action on it, and then, in a
 * finally block, try again to get an open channel so that a fault left by the call is repaired
 * before the next one. A one-slot semaphore serialises channel creation and closing, but the
 * actions run outside it, so calls on different threads can use the same channel at once. The
 * async overload uses a fresh channel for each call instead.
 */
using System;
using System.Threading;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace Diagnostics.Sdk.Utilities
{
    public sealed class RemoteService<TService>
        : IDisposable
    {
        private bool _isDisposed;
        private readonly SemaphoreSlim _semaphore;
        private IClientChannel _currentChannel;

        public RemoteService(EndpointAddress endpointAddress, Binding channelBinding)
        {
            if (endpointAddress == null)
                throw new ArgumentNullException(nameof(endpointAddress));
            if (channelBinding == null)
                throw new ArgumentNullException(nameof(channelBinding));

            // The single-slot semaphore guards _currentChannel; it is not held while a caller's
            // action runs.
            _semaphore = new SemaphoreSlim(1, 1);

            try
            {
                EndpointAddress = endpointAddress;
                Binding = channelBinding;
                ChannelFactory = new ChannelFactory<TService>(channelBinding, endpointAddress);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Failed to initialise remote service due to exception:");
                Trace.Write(ex);
                // Disposes on failure before rethrowing. ChannelFactory may still be null here,
                // which the null-conditional calls in Dispose allow for.
                Dispose();
                throw;
            }
        }

        public RemoteService(EndpointAddress endpointAddress, Binding channelBinding, object callbackContext)
        {
            if (endpointAddress == null)
                throw new ArgumentNullException(nameof(endpointAddress));
            if (channelBinding == null)
                throw new ArgumentNullException(nameof(channelBinding));

            _semaphore = new SemaphoreSlim(1, 1);

            try
            {
                EndpointAddress = endpointAddress;
                Binding = channelBinding;
                // The InstanceContext wraps the callback object so the service can invoke the
                // callback contract over the same duplex channel.
                ChannelFactory = new DuplexChannelFactory<TService>(new InstanceContext(callbackContext), channelBinding, endpointAddress);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Failed to initialise remote service due to exception:");
                Trace.Write(ex);
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// Finalises an instance of the <see cref="RemoteService&lt;TService&gt;"/> class.
        /// </summary>
        ~RemoteService()
        {
            Dispose(false);
        }

        public EndpointAddress EndpointAddress { get; }

        public Binding Binding { get; }

        public ChannelFactory<TService> ChannelFactory { get; }

        public void DoRemoteOperation(Action<TService> action)
        {
            ThrowIfDisposed();

            if (action == null)
                throw new ArgumentNullException(nameof(action));

            try
            {
                var client = GetOrCreateClientChannel();
                action((TService)client);
            }
            finally
            {
                try
                {
                    // Runs even when the action threw. If the call faulted the channel, this
                    // closes it and opens a new one. Failures here are only traced, so the caller
                    // sees the action's own exception or result.
                    GetOrCreateClientChannel();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Failed to re-establish remote service channel due to exception:");
                    Trace.Write(ex);
                }
            }
        }

        public T DoRemoteOperation<T>(Func<TService, T> action)
        {
            ThrowIfDisposed();

            if (action == null)
                throw new ArgumentNullException(nameof(action));

            try
            {
                var client = GetOrCreateClientChannel();
                return action((TService) client);
            }
            finally
            {
                try
                {
                    GetOrCreateClientChannel();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Failed to re-establish remote service channel due to exception:");
                    Trace.Write(ex);
                }
            }
        }

        public async Task<T> DoRemoteOperationAsync<T>(Func<TService, Task<T>> action)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));

            // Each async call opens its own channel and disposes it after the awaited action,
            // leaving the shared channel untouched.
            using (var channel = (IClientChannel)ChannelFactory.CreateChannel())
            {
                channel.Open();
                return await action((TService)channel);
            }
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

            if (isDisposing)
            {
                // The client channel is closed before the factory. If closing the factory throws,
                // Abort tears it down without a graceful close.
                CloseClientChannel();
                try
                {
                    ChannelFactory?.Close();
                }
                catch
                {
                    ChannelFactory?.Abort();
                }
            }

            _isDisposed = true;
        }

        private IClientChannel GetOrCreateClientChannel()
        {
            _semaphore.Wait();
            try
            {
                // Reuses the cached channel only while it is Opened; a closed, faulted or
                // never-opened channel is dropped and replaced.
                if (_currentChannel != null && _currentChannel.State == CommunicationState.Opened)
                    return _currentChannel;

                CloseClientChannelInternal();
                _currentChannel = (IClientChannel)ChannelFactory.CreateChannel();
                // If Open throws, the new channel stays cached in a state other than Opened, and
                // the next call closes or aborts it.
                _currentChannel.Open();

                return _currentChannel;
            }
            finally
            {
                _semaphore.Release();
            }
        }

        private void CloseClientChannel()
        {
            _semaphore.Wait();
            try
            {
                CloseClientChannelInternal();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        private void CloseClientChannelInternal()
        {
            try
            {
                // Close is not tried on a faulted channel, where it would throw; Abort is used
                // instead, and also when Close itself fails.
                if (_currentChannel != null && _currentChannel.State != CommunicationState.Faulted)
                    _currentChannel.Close();
                else
                    _currentChannel?.Abort();
            }
            catch
            {
                _currentChannel?.Abort();
            }
        }

        private void ThrowIfDisposed()
        {
            if (_isDisposed)
                throw new ObjectDisposedException(GetType().FullName);
        }
    }
}
