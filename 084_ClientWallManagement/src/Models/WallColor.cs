using System.Windows.Media;

namespace Shared.WallIcons.Models
{
    /// <summary>
    /// A colour accent a wall can be shown with, known by its name.
    /// </summary>
    public class WallColor
    {
        public WallColor(string name, Color color)
        {
            Name = name;
            Color = color;
        }

        public string Name { get; }

        public Color Color { get; }

        public override bool Equals(object obj)
        {
            return obj is WallColor other && other.Name == Name && other.Color == Color;
        }

        public override int GetHashCode()
        {
            return (Name?.GetHashCode() ?? 0) ^ Color.GetHashCode();
        }
    }
}
