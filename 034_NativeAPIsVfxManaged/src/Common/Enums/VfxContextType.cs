/*
 * Context kinds; Osd aliases Vfx_Areas, both 2, so they compare equal.
 */
namespace NativeAPIs.VfxManaged.Common.Enums
{
    public enum VfxContextType
    {
        Vfx_FullWindowAdvanced = 0,
        Vfx_FullWindowEasy = 1,
        Vfx_Areas = 2,
        Osd = Vfx_Areas
    };
}
