namespace Client.WallManagement.Models
{
    /// <summary>
    /// A position on one axis that moved edges snap to when they come within its gravity strength.
    /// </summary>
    internal sealed class SnapPoint
    {
        public int Position { get; set; }

        public double GravityStrength { get; set; }
    }
}
