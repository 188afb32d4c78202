/*
 * Two easing modes; Off is an alias sharing NonEasing's value, zero.
 */
namespace NativeAPIs.VfxManaged.Borders.Enums
{
    public enum VfxEasing
    {
        NonEasing = 0,
        LinearEasing = 1,
        Off = NonEasing
    };
}
