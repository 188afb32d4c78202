// Stand-in for Microsoft.AspNetCore.Mvc.Versioning (not served for net48): registers the "apiVersion"
// route constraint and the convention that keeps each action to its versions.
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Mvc.Versioning;
using Microsoft.AspNetCore.Routing;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class MvcApiVersioningServiceCollectionExtensions
    {
        public static IServiceCollection AddApiVersioning(this IServiceCollection services, Action<ApiVersioningOptions> setupAction)
        {
            var options = new ApiVersioningOptions();
            setupAction(options);

            services.Configure<RouteOptions>(routeOptions => routeOptions.ConstraintMap["apiVersion"] = typeof(ApiVersionRouteConstraint));
            services.Configure<MvcOptions>(mvcOptions => mvcOptions.Conventions.Add(new ApiVersionConvention(options)));

            return services;
        }
    }
}
