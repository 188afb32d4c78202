// Stand-in for Microsoft.AspNetCore.Mvc.Versioning (not served for net48): the versions a controller
// serves, and the version an action is mapped to.
using System;

namespace Microsoft.AspNetCore.Mvc
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true, Inherited = false)]
    public class ApiVersionAttribute : Attribute
    {
        public ApiVersionAttribute(string version)
        {
            Version = ApiVersion.Parse(version);
        }

        public ApiVersion Version { get; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = false)]
    public class MapToApiVersionAttribute : Attribute
    {
        public MapToApiVersionAttribute(string version)
        {
            Version = ApiVersion.Parse(version);
        }

        public ApiVersion Version { get; }
    }
}
