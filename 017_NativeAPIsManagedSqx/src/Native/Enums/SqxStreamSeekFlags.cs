/*
 * Gives the seek parameters separate bit values, though the enum has no Flags attribute.
 */
namespace NativeAPIs.ManagedSqx.Native.Enums
{
    public enum SqxStreamSeekFlags
    {
        Rate = 1,
        StartTime = 2
    }
}
