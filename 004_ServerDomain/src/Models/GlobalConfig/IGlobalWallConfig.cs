/*
 * Exposes settings shared across walls: browser configuration, feature toggles and a settable
 * Swagger UI switch.
 */
namespace Server.Domain.Models.GlobalConfig
{
    public interface IGlobalWallConfig
    {
        BrowserConfiguration BrowserConfiguration { get; }

        FeatureToggles FeatureToggles { get; }

        bool EnableSwaggerUI { get; set; }
    }
}
