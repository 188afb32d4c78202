/*
 * Supplies the work area size and a settable zoom-to-fit callback.
 */
using System;

namespace Client.Common.Interfaces
{
    public interface ICommonContext
    {
        int WorkAreaWidth { get; }
        int WorkAreaHeight { get; }
        Action ZoomToFit { get; set; }
    }
}
