/*
 * Lists which layouts to show: server only, local only, or both.
 */
namespace Client.WallController.Enum
{
    public enum LayoutDisplayType
    {
        ServerLayoutOnly,
        LocalLayoutOnly,
        Both
    }
}
