/*
 * Contract for an event wait handle that can be signalled, reset, waited on with or without a
 * timeout, closed and disposed.
 */
using System;
namespace Core.Utility.Abstractions
{
	public interface IEventWaitHandleWrapper : IDisposable
	{
		bool IsExisting { get; }
        bool IsClosed { get; }
        string Name { get; }
        bool Set();
        void Close();
        bool WaitOne();
        bool WaitOne(int timeout);
		bool WaitOne(TimeSpan timeout);
		bool Reset();
	}
}
