/*
 * Modes a wall can be edited in: create, full or partial edit.
 */
namespace Client.WallManagement.Enums
{
    public enum WallEditMode
    {
        Create,
        FullEdit,
        PartialEdit
    }
}
