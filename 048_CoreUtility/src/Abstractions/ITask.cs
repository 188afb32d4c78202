/*
 * Wraps a Task together with a Wait bounded by a TimeSpan that returns a bool.
 */
using System;
using System.Threading.Tasks;
using Diagnostics.Logging;

namespace Core.Utility.Abstractions
{
    public interface ITask
    {
        Task Task { get; }
        bool Wait(TimeSpan timespan);
    }
}
