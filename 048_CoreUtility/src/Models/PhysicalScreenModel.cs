/*
 * An immutable record of one display: its name, its full bounds and working area as WPF Rect
 * values, and whether it is the primary screen. The constructor stores its arguments without
 * checking them.
 */
namespace Core.Utility.Models
{
    using System.Windows;

    public class PhysicalScreenModel
    {
        public PhysicalScreenModel(
            string name,
            Rect bounds,
            Rect workingArea,
            bool isPrimary)
        {
            this.Bounds = bounds;
            this.WorkingArea = workingArea;
            this.IsPrimary = isPrimary;
            this.Name = name;
        }

        public Rect Bounds { get; }

        public Rect WorkingArea { get; }

        public string Name { get; }

        public bool IsPrimary { get; }
    }
}
