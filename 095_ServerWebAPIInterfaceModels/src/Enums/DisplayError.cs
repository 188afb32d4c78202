/*
 * Lists display operation outcomes; None is value 0, the default, meaning no error.
 */
namespace Server.WebAPI.Interface.Models.Enums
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
