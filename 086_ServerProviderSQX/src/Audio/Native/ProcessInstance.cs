/*
 * Wraps a System.Diagnostics.Process behind IProcessInstance so a process can be inspected through
 * an interface. Almost every member forwards directly to the wrapped process. MainModule is the
 * exception: it is resolved once in the constructor and never changes afterwards. When the real
 * module cannot be read, it falls back to a placeholder module flagged as unknown. Dispose
 * disposes the wrapped process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Server.Provider.SQX.Audio.Native
{
	public interface IProcessInstance : IDisposable
	{
		event EventHandler Exited;

		bool EnableRaisingEvents { get; set; }
		IntPtr MainWindowHandle { get; }
		string MainWindowTitle { get; }
		int Id { get; }
		StreamReader StandardOutput { get; }
		bool HasExited { get; }
		int ExitCode { get; }
		IModule MainModule { get; }
		IntPtr Handle { get; }
		string ProcessName { get; }

		bool WaitForExit(int milliSeconds);
		void WaitForInputIdle();
		void WaitForInputIdle(int timeOut);
		IEnumerable<int> GetThreadIds();
		void CloseMainWindow();
		void Kill();
	}

	public class ProcessInstance : IProcessInstance
	{
		/// <summary>
		/// This instance owns the wrapped process and disposes it in Dispose.
		/// </summary>
		private readonly Process process;
		private bool isDisposed;

		/// <summary>
		/// When waitForInputIdle is set, the constructor may block for up to two seconds while the
		/// module lookup waits for the process to become idle.
		/// </summary>
		public ProcessInstance(Process process, bool waitForInputIdle = false)
		{
			this.process = process;
			MainModule = GetMainModule(process, waitForInputIdle);
		}

		/// <summary>
		/// Handlers are attached to the wrapped process directly, and Process raises Exited only
		/// while EnableRaisingEvents is true.
		/// </summary>
		public event EventHandler Exited
		{
			add => process.Exited += value;
			remove => process.Exited -= value;
		}

		public bool EnableRaisingEvents
		{
			get => process.EnableRaisingEvents;
			set => process.EnableRaisingEvents = value;
		}

		public IntPtr MainWindowHandle => process.MainWindowHandle;
		public string MainWindowTitle => process.MainWindowTitle;
		public int Id => process.Id;
		public StreamReader StandardOutput => process.StandardOutput;
		public IModule MainModule { get; }
		public IntPtr Handle => process.Handle;
		public bool HasExited => process.HasExited;
		public int ExitCode => process.ExitCode;
		public string ProcessName => process.ProcessName;

		/// <summary>
		/// Returns a real module only when both its module name and its file name are non-blank.
		/// Every other outcome yields the "unknown" placeholder, including an
		/// InvalidOperationException from the wait.
		/// </summary>
		private static IModule GetMainModule(Process process, bool waitForIdle)
		{
			// Turns the exceptions that reading Process.MainModule can raise into null, so the
			// caller can retry or fall back.
			ProcessModule TryGetMainModule()
			{
				try
				{
					return process.MainModule;
				}
				catch (Exception ex) when(ex is Win32Exception || ex is NullReferenceException || ex is ArgumentNullException)
				{
					return null;
				}
			}

			try
			{
				var mainModule = TryGetMainModule();

				// Retries once, and only when the first read failed and the caller asked for the
				// wait. If WaitForInputIdle times out after 2000 ms it returns false and the retry
				// is skipped.
				if (mainModule == null && waitForIdle && process.WaitForInputIdle(2000))
				{
					mainModule = TryGetMainModule();
				}

				if (mainModule != null && !string.IsNullOrWhiteSpace(mainModule.ModuleName) && !string.IsNullOrWhiteSpace(mainModule.FileName))
				{
					return new Module(mainModule.ModuleName, mainModule.FileName, mainModule.FileVersionInfo);
				}
			}
			catch (InvalidOperationException)
			{}

			return new Module("unknown", "unknown", null) {IsUnknown = true};
		}

		/// <summary>
		/// The ids are produced lazily, when the result is enumerated.
		/// </summary>
		public IEnumerable<int> GetThreadIds() => process.Threads.Cast<ProcessThread>().Select(thread => thread.Id);

		public void Kill() => process.Kill();

		public void Refresh() => process.Refresh();

		public void CloseMainWindow() => process.CloseMainWindow();

		public void Close() => process.Close();

		public bool WaitForExit(int milliSeconds) => process.WaitForExit(milliSeconds);

		public void WaitForInputIdle() => process.WaitForInputIdle();

		public void WaitForInputIdle(int timeOut) => process.WaitForInputIdle(timeOut);

		public void Dispose()
		{
			// The flag ensures that repeated Dispose calls dispose the process only once.
			if (isDisposed) return;

			process.Dispose();
			isDisposed = true;
		}
	}
}
