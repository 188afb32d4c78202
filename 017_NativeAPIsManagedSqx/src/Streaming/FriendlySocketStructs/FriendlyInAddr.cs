/*
 * Plain structs that name the parts of an IPv4 address: the whole address as an int, plus
 * four-field and two-field breakdowns.
 */
namespace NativeAPIs.ManagedSqx.Streaming.FriendlySocketStructs
{
    public struct FriendlyInAddr
    {
        public int S_addr;
    }

    public struct SunB
    {
        public uint s_b1;
        public uint s_b2;
        public uint s_b3;
        public uint s_b4;
    }

    public struct SunW
    {
        public uint s_w1;
        public uint s_w2;
    }
}
