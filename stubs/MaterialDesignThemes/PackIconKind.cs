// Stand-in for the MaterialDesignThemes package (not served here): only the icon kinds that the project
// names. The numbers are this stand-in's own: the wall icons that Shared.WallIcons lists by number and
// looks up by name ("Grid", "Car") are given numbers from that list.
namespace MaterialDesignThemes.Wpf
{
    public enum PackIconKind
    {
        Car = 2,
        Grid = 11,
        ContentCopy = 3,
        ContentCut = 4,
        ContentPaste = 5,
    }
}
