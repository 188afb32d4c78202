// Stand-in for the MaterialDesignThemes package (not served here): an icon element that holds its kind
// (on its ControlzEx base); it draws no glyph.
using ControlzEx;

namespace MaterialDesignThemes.Wpf
{
    public class PackIcon : PackIconBase<PackIconKind>
    {
    }
}
