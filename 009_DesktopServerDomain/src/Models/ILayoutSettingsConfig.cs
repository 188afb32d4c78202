using Shared.Data.Enums;

namespace DesktopServer.Domain.Models
{
    public interface ILayoutSettingsConfig
    {
        LayoutOnStartup OpenLayoutOnStartup { get; }
    }
}
