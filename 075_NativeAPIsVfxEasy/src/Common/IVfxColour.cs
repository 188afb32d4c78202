/*
 * Exposes a colour in the normalised form the native backend takes.
 */
using NativeAPIs.VfxManaged.Common.Structs;

namespace NativeAPIs.VfxEasy.Common
{
	public interface IVfxColour
	{
		VfxManagedColour Colour { get; }
	}
}
