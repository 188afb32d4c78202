/*
 * Selects the axis a snap-point lookup works along: X or Y.
 */
namespace Client.WallManagement.Enums
{
    public enum SnapAxis
    {
        X,
        Y
    }
}
