/*
 * Wraps an EventWaitHandle so that waiting, signalling and resetting can be substituted. It either
 * creates an event, named or unnamed, or adopts a handle opened elsewhere.
 */
using System;
using System.Threading;
namespace Core.Utility.Abstractions
{
	public sealed class EventWaitHandleWrapper : IEventWaitHandleWrapper
	{
		private readonly EventWaitHandle handle;

		public EventWaitHandleWrapper(bool initialState, EventResetMode mode, string name)
		{
			this.handle = new EventWaitHandle(initialState, mode, name);
			Name = name;
		}

		public EventWaitHandleWrapper(bool initialState, EventResetMode mode)
		{
			this.handle = new EventWaitHandle(initialState, mode);
		}

		/// <summary>
		/// Only this constructor sets IsExisting, and Name is null when the unnamed constructor is
		/// used.
		/// </summary>
		public EventWaitHandleWrapper(string name, EventWaitHandle waitHandle)
		{
			this.handle = waitHandle;
			IsExisting = true;
			Name = name;
		}
		public string Name { get; }
		public bool IsExisting { get; }
		/// <summary>
		/// True when no handle was supplied or when its underlying SafeWaitHandle has been closed.
		/// </summary>
		public bool IsClosed => handle == null || this.handle.SafeWaitHandle.IsClosed;
		public void Close()
		{
			this.handle.Close();
		}
		public void Dispose()
		{
			this.handle.Dispose();
		}
		public bool Set()
		{
			return this.handle.Set();
		}
		public bool WaitOne()
		{
			return this.handle.WaitOne();
		}
		public bool WaitOne(int timeout)
		{
			return this.handle.WaitOne(timeout);
		}
		public bool WaitOne(TimeSpan timeout)
		{
			return this.handle.WaitOne(timeout);
		}
		public bool Reset()
		{
			return handle.Reset();
		}
	}
}
