/*
 * Enabled flag and capture strength for one snap gravity type.
 */
namespace Client.WallManagement.Models
{
    internal sealed class SnapGravityInstance
    {
        public double GravityStrength { get; set; }

        public bool Enabled { get; set; }
    }
}
