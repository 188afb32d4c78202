using System;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows;

namespace Core.Infrastructure.Internals
{
    /// <summary>
    /// Runs work on the WPF application's UI thread through its dispatcher.
    /// </summary>
    public class WpfUiThreadService : IWpfUiThreadService
    {
        public void RunOnUiThread(Action process)
        {
            Application.Current.Dispatcher.BeginInvoke(process);
        }

        public void RunOnUiThreadBlocking(Action process)
        {
            Application.Current.Dispatcher.Invoke(process);
        }

        public void RunOnUiThreadBlockingClient(Action process)
        {
            RunOnUiThreadBlocking(process);
        }

        public Task RunOnUiThreadBlockingAsync(Action action)
        {
            return Application.Current.Dispatcher.InvokeAsync(action).Task;
        }

        public Task RunOnUiThreadBlockingClientAsync(Action action)
        {
            return RunOnUiThreadBlockingAsync(action);
        }

        public void ThrowOnUiThread<T>(T exception) where T : Exception
        {
            var exceptionDispatchInfo = ExceptionDispatchInfo.Capture(exception);
            RunOnUiThread(() => exceptionDispatchInfo.Throw());
        }

        public bool IsCallerOnUiThread()
        {
            return Application.Current.Dispatcher.CheckAccess();
        }
    }
}
