/*
 * Installer whose registration behaviour comes entirely from BaseWindsorInstaller, parameterised
 * with its own type.
 */
using Core.Utility;

namespace NativeAPIs.RGBEasy
{
    public class RgbEasyWindsorInstaller : BaseWindsorInstaller<RgbEasyWindsorInstaller>
    {
	    public RgbEasyWindsorInstaller()
	    {
	    }
    }
}
