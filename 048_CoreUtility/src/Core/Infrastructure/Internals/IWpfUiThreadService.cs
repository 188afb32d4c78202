/*
 * Contract for running actions on the WPF UI thread, blocking or not and sync or async, for
 * throwing there, and for checking the caller's thread.
 */
using System;
using System.Threading.Tasks;
namespace Core.Infrastructure.Internals
{
	public interface IWpfUiThreadService
	{
		void RunOnUiThread(Action process);
		void RunOnUiThreadBlocking(Action process);
		void RunOnUiThreadBlockingClient(Action process);
		Task RunOnUiThreadBlockingAsync(Action action);
		Task RunOnUiThreadBlockingClientAsync(Action action);
        void ThrowOnUiThread<T>(T exception) where T : Exception;
		bool IsCallerOnUiThread();
	}
}
