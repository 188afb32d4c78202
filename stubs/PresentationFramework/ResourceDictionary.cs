// Run-time stand-in for WPF's ResourceDictionary under Mono, which has no WPF: it holds the source it is
// given, so that the branding specifications can be created by the console programs; it loads nothing.
namespace System.Windows
{
    public class ResourceDictionary
    {
        public Uri Source { get; set; }
    }
}
