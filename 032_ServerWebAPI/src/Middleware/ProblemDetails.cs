using Newtonsoft.Json;

namespace Server.WebAPI.Middleware;

/// <summary>
/// Problem details with extension members; ASP.NET Core 2.3's ProblemDetails has no Extensions
/// </summary>
public class ProblemDetails : Microsoft.AspNetCore.Mvc.ProblemDetails
{
    [JsonExtensionData]
    public IDictionary<string, object> Extensions { get; } = new Dictionary<string, object>(StringComparer.Ordinal);
}
