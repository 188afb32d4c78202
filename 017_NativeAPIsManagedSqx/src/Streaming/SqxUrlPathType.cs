/*
 * Default and Abstracted share the value zero, so both names denote the same value.
 */
namespace NativeAPIs.ManagedSqx.Streaming
{
    public enum SqxUrlPathType
    {
        SqxUrlPathDefault = 0,
        SqxUrlPathAbstracted = 0,
        SqxUrlPathFriendly = 1,
        SqxUrlPathCustom = 2,
        IP_ADDRESS = 3
    }
}
