/*
 * Delivers one WallFrameModel to event handlers. The reference is fixed at construction, with no
 * null check.
 */
using System;
using Client.Domain.Models;

namespace Client.ServiceReference.EventArgsModels
{
    public class WallFrameChangeEventArgs : EventArgs
    {
        public WallFrameChangeEventArgs(WallFrameModel frameModel)
        {
            FrameModel = frameModel;
        }

        public WallFrameModel FrameModel { get; }
    }
}
