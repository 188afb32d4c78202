/*
 * Abstracts DwmGetWindowAttribute, reading a rectangle attribute of a window and returning an int
 * status.
 */
using Shared.Native.Enums;
using Shared.Native.Structs;

namespace Shared.Native.Services
{
    public interface IDWMAPIService
    {
        int DwmGetWindowAttribute(nint hwnd, DWMWINDOWATTRIBUTE dwAttribute, out RECT pvAttribute, int cbAttribute);
    }
}
