namespace NativeAPIs.ManagedSqx.Streaming
{
    public enum SqxInterfaceType
    {
        SqxCpu = 1,
        SqxCopro = 2
    }
}
