using MaterialDesignThemes.Wpf;
using Shared.WallIcons.Enums;

namespace Shared.WallIcons.Models
{
    /// <summary>
    /// An icon a wall can be shown with: a Material Design pack icon, or a custom icon file.
    /// </summary>
    public class WallIcon
    {
        public WallIcon(string name, string fileName)
        {
            Name = name;
            FileName = fileName;
            Type = WallIconType.CustomIcon;
        }

        public WallIcon(PackIconKind kind)
        {
            Name = kind.ToString();
            Kind = kind;
            Type = WallIconType.MaterialDesignPackIcon;
        }

        public string Name { get; }

        public string FileName { get; }

        public PackIconKind Kind { get; }

        public WallIconType Type { get; }
    }
}
