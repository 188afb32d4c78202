// Stand-in for Microsoft.AspNetCore.Mvc.Versioning (not served for net48): an API version, major.minor;
// "1" and "1.0" are the same version.
using System;
using System.Globalization;

namespace Microsoft.AspNetCore.Mvc
{
    public class ApiVersion : IEquatable<ApiVersion>
    {
        public ApiVersion(int majorVersion, int minorVersion)
        {
            MajorVersion = majorVersion;
            MinorVersion = minorVersion;
        }

        public int MajorVersion { get; }

        public int MinorVersion { get; }

        public static ApiVersion Parse(string text)
        {
            if (!TryParse(text, out var version))
            {
                throw new FormatException($"'{text}' is not a valid API version");
            }

            return version;
        }

        public static bool TryParse(string text, out ApiVersion version)
        {
            version = null;
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }

            var parts = text.Trim().Split('.');
            if (parts.Length > 2 ||
                !int.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out var major))
            {
                return false;
            }

            var minor = 0;
            if (parts.Length == 2 && !int.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out minor))
            {
                return false;
            }

            version = new ApiVersion(major, minor);
            return true;
        }

        public bool Equals(ApiVersion other)
        {
            return other != null && MajorVersion == other.MajorVersion && MinorVersion == other.MinorVersion;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ApiVersion);
        }

        public override int GetHashCode()
        {
            return (MajorVersion * 397) ^ MinorVersion;
        }

        public override string ToString()
        {
            return $"{MajorVersion}.{MinorVersion}";
        }
    }
}
