/*
 * Extension methods that read a GUID's leading bytes as integers and that parse strings to GUIDs
 * without throwing.
 */
using System;

namespace Core.Utility
{
    public static class GuidUtility
    {
        public static int ToInt(this Guid value)
        {
            // Reads bytes in ToByteArray order, where the first group is stored low byte first, so
            // on a little-endian machine "00000001-0000-0000-0000-000000000000" gives 1.
            return BitConverter.ToInt32(value.ToByteArray(), 0);
        }

        public static long ToLong(this Guid value)
        {
            return BitConverter.ToInt64(value.ToByteArray(), 0);
        }

        public static ulong ToUlong(this Guid value)
        {
            return BitConverter.ToUInt64(value.ToByteArray(), 0);
        }

        public static bool IsEmpty(this Guid value)
        {
            return value == Guid.Empty;
        }

        public static Guid ToGuid(this string value)
        {
            Guid result = Guid.Empty;
            if (!Guid.TryParse(value, out result))
            {
                // Null or unparseable text yields Guid.Empty.
                return Guid.Empty;
            }

            return result;
        }
    }
}
