/*
 * Forwards Thread.Sleep so that delays can be substituted.
 */
using System.Threading;
namespace Core.Utility.Abstractions
{
	public class ThreadAbstraction : IThreadAbstraction
	{
		public void Sleep(int millisecondsTimeout)
		{
			Thread.Sleep(millisecondsTimeout);
		}
	}
}
