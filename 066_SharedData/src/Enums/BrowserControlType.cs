/*
 * Names the browser controls; values are implicit, from Chromium 0 through WebView2 7.
 */
namespace Shared.Data.Enums {
    public enum BrowserControlType {
        Chromium,
        Legacy,
        Edge,
        ChromiumDefault,
        InternetExplorer,
        ChromiumLatest,
        WebView1,
        WebView2
    }
}
