/*
 * Holds just a thread's id, as copied by ProcessAbstraction.Threads.
 */
namespace Core.Utility.Abstractions
{
	public class ProcessThreadAbstraction
	{
		public int Id { get; set; }
	}
}
