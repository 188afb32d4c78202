/*
 * Castle Windsor installer for this assembly; its behaviour is inherited from the base installer.
 */
using Core.Utility;

namespace NativeAPIs.DesktopCaptureEasy
{
    public class DesktopCaptureWindsorInstaller : BaseWindsorInstaller<DesktopCaptureWindsorInstaller>
    {
        public DesktopCaptureWindsorInstaller() : base()
        {
        }
    }
}
