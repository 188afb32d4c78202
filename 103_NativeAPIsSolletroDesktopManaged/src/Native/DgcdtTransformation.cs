/*
 * Part of the stand-in for the SOLLETRO display driver's desktop API (see SolletroDesktopManaged).
 */
namespace NativeAPIs.SolletroDesktopManaged.Native
{
    public enum DgcdtTransformation
    {
        GroupToDesktop
    }
}
