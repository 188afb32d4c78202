/*
 * Interface over CefSharp's global start-up and shutdown calls.
 */
using CefSharp.Wpf;

namespace Server.Provider.BrowserControl.Helper
{
    public interface ICefWrapper
    {
        void CefInitialize(CefSettings settings);
        void CefShutDown();
    }
}
