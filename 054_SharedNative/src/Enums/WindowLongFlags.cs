namespace Shared.Native.Enums
{
    public enum WindowLongFlags : int
    {
        GWL_HWNDPARENT = -8,
        GWL_STYLE = -16,
    }
}
