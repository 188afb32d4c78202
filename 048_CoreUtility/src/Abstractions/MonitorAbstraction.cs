/*
 * Forwards Monitor enter, timed try-enter and exit calls so that locking can be substituted; Exit
 * must run on the thread that entered.
 */
using System.Threading;
namespace Core.Utility.Abstractions
{
	public class MonitorAbstraction : IMonitorAbstraction
	{
		public bool TryEnter(object synchronisationObject, int timeoutInMilliSeconds)
		{
			return Monitor.TryEnter(synchronisationObject, timeoutInMilliSeconds);
		}
		public void Enter(object synchronisationObject)
		{
			Monitor.Enter(synchronisationObject);
		}
		public void Exit(object synchronisationObject)
		{
			Monitor.Exit(synchronisationObject);
		}
	}
}
