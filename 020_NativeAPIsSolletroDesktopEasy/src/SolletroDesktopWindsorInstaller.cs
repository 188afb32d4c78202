/*
 * Relies on the generic base installer, parameterised by this class, and adds no members of its
 * own.
 */
using Core.Utility;

namespace NativeAPIs.SolletroDesktopEasy
{
	public class SolletroDesktopWindsorInstaller : BaseWindsorInstaller<SolletroDesktopWindsorInstaller>
	{
	}
}
