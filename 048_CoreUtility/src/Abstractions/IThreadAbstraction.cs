/*
 * Puts a thread pause of a given number of milliseconds behind an interface.
 */
using Core.Utility.Models;
using Diagnostics.Logging;

namespace Core.Utility.Abstractions
{
    public interface IThreadAbstraction
    {
        void Sleep(int millisecondsTimeout);
    }
}
