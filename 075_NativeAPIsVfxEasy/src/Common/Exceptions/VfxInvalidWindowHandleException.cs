/*
 * Exception raised when a zero or unusable window handle is supplied or detected.
 */
using System;

namespace NativeAPIs.VfxEasy.Common.Exceptions
{
	public class VfxInvalidWindowHandleException : Exception
	{
		public VfxInvalidWindowHandleException()
		{
		}
	}
}
