namespace Shared.Data.Enums {
    public enum BrowserControlType {
        Chromium,
        Legacy,
        Edge
    }
}
