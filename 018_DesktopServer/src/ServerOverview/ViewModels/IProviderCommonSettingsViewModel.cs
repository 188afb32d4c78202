/*
 * Default carousel settings per provider type; the buffer may be null, and SaveRequired signals
 * edits that need saving.
 */
using System;
using Shared.Sources.Enums;

namespace DesktopServer.ServerOverview.ViewModels
{
    public interface IProviderCommonSettingsViewModel
    {
        event EventHandler SaveRequired;

        ProviderType ProviderType { get; set; }

        int? DefaultCarouselBuffer { get; set; }
        int DefaultCarouselDuration { get; set; }
    }
}
