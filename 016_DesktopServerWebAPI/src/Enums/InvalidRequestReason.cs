/*
 * Reason codes that the controllers attach to InvalidRequestException, each with a Description
 * attribute giving readable text.
 */
using System.ComponentModel;

namespace DesktopServer.WebAPI.Enums
{
    /// <summary>
    /// Values follow declaration order from zero, so inserting a member above another renumbers it.
    /// </summary>
    public enum InvalidRequestReason
    {
        [Description("Wall does not exist")]
        WallDoesNotExist,

        [Description("Cannot purge a wall that has not been deleted")]
        WallNotDeleted,

        [Description("License does not allow operation to be performed")]
        WallOperationNotAllowed,
        
        [Description("Could not update the streaming status.")]
        InternalStreamingOperationError
    }
}
