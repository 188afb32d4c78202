// Stand-in for the Xceed.Wpf.Toolkit package (not served here): the named colour that colour
// pickers list, equal to another when both colour and name match.
using System.Windows.Media;

namespace Xceed.Wpf.Toolkit
{
    public class ColorItem
    {
        public ColorItem(Color? color, string name)
        {
            this.Color = color;
            this.Name = name;
        }

        public Color? Color { get; set; }

        public string Name { get; set; }

        public override bool Equals(object obj)
        {
            return obj is ColorItem other && other.Color == this.Color && other.Name == this.Name;
        }

        public override int GetHashCode()
        {
            return this.Color.GetHashCode() ^ (this.Name?.GetHashCode() ?? 0);
        }
    }
}
