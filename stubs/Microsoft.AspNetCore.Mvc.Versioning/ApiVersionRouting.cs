// Stand-in for Microsoft.AspNetCore.Mvc.Versioning (not served for net48): the "apiVersion" route
// constraint and the action constraint that keeps an action to the versions it serves: those of its
// MapToApiVersion attributes, else those of its controller's ApiVersion attributes (none: every version).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ActionConstraints;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.Versioning;
using Microsoft.AspNetCore.Routing;

namespace Microsoft.AspNetCore.Mvc.Routing
{
    public class ApiVersionRouteConstraint : IRouteConstraint
    {
        public bool Match(HttpContext httpContext, IRouter route, string routeKey, RouteValueDictionary values, RouteDirection routeDirection)
        {
            return values.TryGetValue(routeKey, out var value) && ApiVersion.TryParse(value?.ToString(), out _);
        }
    }

    internal sealed class ApiVersionConvention : IApplicationModelConvention
    {
        private readonly ApiVersioningOptions options;

        public ApiVersionConvention(ApiVersioningOptions options)
        {
            this.options = options;
        }

        public void Apply(ApplicationModel application)
        {
            foreach (var controller in application.Controllers)
            {
                var controllerVersions = controller.ControllerType.GetCustomAttributes<ApiVersionAttribute>().Select(a => a.Version).ToList();

                foreach (var action in controller.Actions)
                {
                    var actionVersions = action.ActionMethod.GetCustomAttributes<MapToApiVersionAttribute>().Select(a => a.Version).ToList();
                    var versions = actionVersions.Any() ? actionVersions : controllerVersions;
                    if (!versions.Any())
                    {
                        continue;
                    }

                    foreach (var selector in action.Selectors)
                    {
                        selector.ActionConstraints.Add(new ApiVersionActionConstraint(versions, options));
                    }
                }
            }
        }
    }

    internal sealed class ApiVersionActionConstraint : IActionConstraint
    {
        private const string VersionRouteKey = "version";
        private readonly IReadOnlyList<ApiVersion> versions;
        private readonly ApiVersioningOptions options;

        public ApiVersionActionConstraint(IReadOnlyList<ApiVersion> versions, ApiVersioningOptions options)
        {
            this.versions = versions;
            this.options = options;
        }

        public int Order => 0;

        public bool Accept(ActionConstraintContext context)
        {
            ApiVersion requested;
            if (context.RouteContext.RouteData.Values.TryGetValue(VersionRouteKey, out var value) && value != null)
            {
                if (!ApiVersion.TryParse(value.ToString(), out requested))
                {
                    return false;
                }
            }
            else if (options.AssumeDefaultVersionWhenUnspecified)
            {
                requested = options.DefaultApiVersion;
            }
            else
            {
                return false;
            }

            return versions.Contains(requested);
        }
    }
}
