/*
 * Hands out new GUIDs that avoid a reserved wall id.
 */
using System;
using Core.Utility.Interfaces;

namespace Core.Utility
{
    public class GuidGenerator : IGuidGenerator
    {
        public static Guid DefaultBlueprintWallId
        {
            get { return Guid.Parse("11111111-1111-1111-1111-111111111111"); }
        }

        public Guid GetGuid()
        {
            Guid result = Guid.Empty;
            // Starting from Guid.Empty makes the loop run at least once. It retries while the
            // value is the reserved id or while its first eight bytes are all zero.
            while (result == DefaultBlueprintWallId || result.ToLong() == 0)
            {
                result = Guid.NewGuid();
            }

            return result;
        }
    }
}
