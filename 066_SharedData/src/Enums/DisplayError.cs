/*
 * Error outcomes for display operations, with None first so a default-initialised value reads as
 * None.
 */
namespace Shared.Data.Enums
{
    public enum DisplayError
    {
        None,
        InitialisationError,
        ConnectionFailed,
        DuplicateConnection,
        OperationFailedForOneOrMoreDisplays,
        OperationNotSupportedForAnyDisplay
    }
}
