/*
 * DeviceTypeAny sets all 32 bits, while DeviceTypeHostAny sets only the low 13.
 */
namespace NativeAPIs.ManagedSqx.Streaming
{
    public enum SqxEncodeAffinityDeviceType : uint
    {
        DeviceTypeHostAny = 8191,
        DeviceTypeAny = 4294967295
    }
}
