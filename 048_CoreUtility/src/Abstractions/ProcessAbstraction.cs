/*
 * Wraps a System.Diagnostics.Process behind IProcessAbstraction, mostly by forwarding members, and
 * resolves the main module once at construction. Reading Process.MainModule can throw, so
 * GetMainModule can retry after the process reports input idle, and otherwise substitutes a
 * placeholder flagged IsUnknown. Thread lists are copied into plain id holders, so callers never
 * hold ProcessThread objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Diagnostics.Logging;
namespace Core.Utility.Abstractions
{
	using System.Diagnostics;
	public class ProcessAbstraction : IProcessAbstraction
	{
		private readonly Process process;
		public ProcessAbstraction(Process process, bool waitForInputIdle = false)
		{
			this.process = process;
			this.MainModule = GetMainModule(process, waitForInputIdle);
		}

		/// <summary>
		/// Handlers fire only while EnableRaisingEvents is true; the process is null-checked before
		/// each subscription change.
		/// </summary>
		public event EventHandler Exited
		{
			add
			{
				ValueGuard.ThrowIfNull(process, nameof(process));
				process.Exited += value;
			}
			remove
			{
				ValueGuard.ThrowIfNull(process, nameof(process));
				process.Exited -= value;
			}
		}
		public bool EnableRaisingEvents
		{
			get => process.EnableRaisingEvents;
			set => process.EnableRaisingEvents = value;
		}
		public IntPtr MainWindowHandle => process.MainWindowHandle;
		public string MainWindowTitle => process.MainWindowTitle;
		public int Id => process.Id;
		/// <summary>
		/// Each read builds a new list from the threads that Process reports, and those stay cached
		/// until Refresh.
		/// </summary>
		public IEnumerable<ProcessThreadAbstraction> Threads
		{
			get
			{
				ValueGuard.ThrowIfNull(process, nameof(process));
				var threads = new List<ProcessThreadAbstraction>();
				foreach (ProcessThread processThread in process.Threads)
				{
					threads.Add(new ProcessThreadAbstraction() { Id = processThread.Id });
				}
				return threads;
			}
		}
		public IModuleAbstraction MainModule { get; }
		public Process ProcessInstance => process;
		public IntPtr Handle => process.Handle;
		public int ExitCode { get; }
		/// <summary>
		/// Example: with waitForIdle true and a process that goes idle within 2000 ms, a second
		/// attempt is made. If that attempt also throws, or if waitForIdle is false, the result is
		/// an "unknown"/"unknown" module with IsUnknown set.
		/// </summary>
		private static IModuleAbstraction GetMainModule(Process process, bool waitForIdle)
		{
			try
			{
				return new ModuleAbstraction(process.MainModule.ModuleName, process.MainModule.FileName);
			}
			catch (Exception exception) when (exception is Win32Exception || exception is NullReferenceException)
			{
				if (waitForIdle && process.WaitForInputIdle(2000))
				{
					try
					{
						return new ModuleAbstraction(process.MainModule.ModuleName, process.MainModule.FileName);
					}
					catch (Exception retryException) when (retryException is Win32Exception || retryException is NullReferenceException){}
				}
				
				return new ModuleAbstraction("unknown", "unknown") { IsUnknown = true };
			}
		}
		public void Kill()
		{
			process.Kill();
		}
		/// <summary>
		/// Discards the values Process has cached, such as the main window title and handle.
		/// </summary>
		public void Refresh()
		{
			process.Refresh();
		}

		public void CloseMainWindow()
		{
			process.CloseMainWindow();
		}

		public void Close()
		{
			process.Close();
		}

		public bool HasExited()
		{
			return process.HasExited;
		}

		public bool WaitForExit(int milliSeconds)
		{
			return process.WaitForExit(milliSeconds);
		}
	}
}
