/*
 * Pairs a wall colour with its translated display name. Equality and the hash code depend only on
 * the wrapped WallColor, so two instances that differ only in translated name compare equal, and
 * DesignModeWall's colour setter then skips the assignment.
 */
namespace Client.WallManagement.Models
{
    using System.Windows.Media;
    using Shared.WallIcons.Models;

    public class TranslatedWallColour
    {
        public TranslatedWallColour(string translateName, WallColor wallColor)
        {
            WallColor = wallColor;
            TranslatedName = translateName;
        }

        public Color Color => WallColor.Color;

        public string TranslatedName { get; }
        public string Name => WallColor.Name;
        public WallColor WallColor { get; }

        public override bool Equals(object other)
        {
            return other is TranslatedWallColour wallColor && Equals(wallColor);
        }

        /// <summary>
        /// Called from Equals(object) only after the type test has passed, so other is non-null
        /// there; a direct call with null would throw.
        /// </summary>
        protected bool Equals(TranslatedWallColour other)
        {
            return other.WallColor.Equals(WallColor);
        }

        public override int GetHashCode()
        {
            return WallColor.GetHashCode();
        }
    }
}
