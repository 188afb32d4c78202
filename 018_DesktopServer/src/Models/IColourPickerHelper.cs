/*
 * Contract for building the standard colour list for a colour picker; alpha defaults to 255, which
 * is fully opaque.
 */
using System.Collections.Generic;
using Xceed.Wpf.Toolkit;

namespace DesktopServer.Models
{
    public interface IColourPickerHelper
    {
        List<ColorItem> GetStandardColours(int alpha = 255);
    }
}
