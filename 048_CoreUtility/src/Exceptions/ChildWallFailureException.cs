/*
 * Serializable exception for a child wall failure; WallName is set only by the constructor that
 * takes a wall name and is null otherwise.
 */
using System;
namespace Core.Utility.Exceptions
{
	[Serializable]
	public class ChildWallFailureException : Exception
	{
		public ChildWallFailureException(string message)
			: base(message)
		{
		}
		public ChildWallFailureException(string message, string wallName)
			: base(message)
		{
			WallName = wallName;
		}
		public ChildWallFailureException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
		public string WallName { get; }
	}
}
