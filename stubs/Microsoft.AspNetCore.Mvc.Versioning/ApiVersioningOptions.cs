// Stand-in for Microsoft.AspNetCore.Mvc.Versioning (not served for net48): the options that the wall
// server's Web API sets.
namespace Microsoft.AspNetCore.Mvc.Versioning
{
    public class ApiVersioningOptions
    {
        public ApiVersion DefaultApiVersion { get; set; } = new ApiVersion(1, 0);

        /// <summary>
        /// A request whose route names no version is taken to ask for <see cref="DefaultApiVersion"/>.
        /// </summary>
        public bool AssumeDefaultVersionWhenUnspecified { get; set; }
    }
}
