// Run-time stand-in for WPF's BitmapImage under Mono, which has no WPF: only its name, so that the
// signatures naming it load; no image is decoded here.
namespace System.Windows.Media.Imaging
{
    public class BitmapImage
    {
    }
}
