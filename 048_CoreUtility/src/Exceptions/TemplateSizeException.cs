/*
 * Exception carrying a dimension and a minimum dimension alongside the message.
 */
using System;
namespace Core.Utility.Exceptions
{
	[Serializable]
	public class TemplateSizeException : Exception
	{
		public TemplateSizeException(string message, double dimension, double minDimension)
			: base(message)
		{
			Dimension = dimension;
			MinDimension = minDimension;
		}
		public double Dimension { get; }
		public double MinDimension { get; }
	}
}
