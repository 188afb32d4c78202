/*
 * Common surface of every browser control: address, refresh interval, zoom and pixel offsets, each
 * read through a property and changed through a setter method, plus the control type and disposal.
 */
using Server.Domain.Enums;

namespace Server.Provider.BrowserControl.Interfaces
{
    public interface INordeviaBrowserControl
    {
        string Address { get; set; }
        int RefreshIntervalSeconds { get; }
        int VerticalPixelOffset { get; }
        int ZoomPercentage { get; }
        int HorizontalPixelOffset { get; }
        BrowserControlType Type { get; }

        void SetRefreshInterval(int refreshIntervalSeconds);
        void SetVerticalPixelOffset(int verticalPixelOffset);
        void SetZoomPercentage(int zoomPercentage);
        int GetZoomPercentage();
        void SetHorizontalPixelOffset(int horizontalPixelOffset);
        void Dispose();
    }
}
