/*
 * Declares a text overlay that extends IOsd with editable text, a read-only window handle, and
 * methods to refresh it, replace its text and dispose of it.
 */
using NativeAPIs.Shared.Vfx.Interfaces;
using System;

namespace NativeAPIs.VfxEasy.Osd
{
    public interface IOsdText : IOsd
    {
        #region Properties (2)

        string Text { get; set; }
        IntPtr WindowHandle { get; }

        #endregion Properties

        #region Methods (3)

        void Dispose();

        void Update();
        void UpdateText(string newText);

        #endregion Methods
    }
}
