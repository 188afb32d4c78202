/*
 * Lists encryption modes, each with a Description text; Auto and Iso2047 take the implicit values
 * 33 and 34.
 */
using System.ComponentModel;

namespace Shared.Data.Enums
{
    public enum AesEncryptionMode
    {
        [Description("None")]
        None = 0,
        [Description("AES 128")]
        AES128 = 16,
        [Description("AES 256")]
        AES256 = 32,
        [Description("Auto")]
        Auto,
        [Description("Iso 2047")]
        Iso2047,
    }
}
