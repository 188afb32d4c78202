namespace NativeAPIs.ManagedSqx.Enums
{
    public enum SqxEncryptionType
    {
        SQXENCRTYPE_UNKNOWN = 0,
        SQXENCRTYPE_DONT_CARE = 0,
        SQXENCRTYPE_NONE = 1,
        SQXENCRTYPE_RTSP_NONE = 2,
        SQXENCRTYPE_UDP_NONE = 3,
        SQXENCRTYPE_UDP_FIXED = 4,
        SQXENCRTYPE_UDP_DYNAMIC = 5,
        SQXENCRTYPE_RTP_NONE = 6,
        SQXENCRTYPE_RESERVED1 = 7,
        SQXENCRTYPE_RESERVED2 = 8
    }
}
