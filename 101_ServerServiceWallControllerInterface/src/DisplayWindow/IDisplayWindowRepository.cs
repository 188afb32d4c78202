using System;
using System.Collections.Generic;
using Server.Domain.Models.Frame;
using Server.Domain.Models.Windows;

namespace Server.Service.WallController.Interface.DisplayWindow
{
    public interface IDisplayWindowRepository
    {
        event EventHandler ItemRemoved;

        IReadOnlyList<IDisplayWindow> DisplayWindows { get; }

        IReadOnlyDictionary<string, IDisplayWindow> Items { get; }

        IDisplayWindow this[DisplayRegion region] { get; }

        void Add(IDisplayWindow window);

        bool Exists(DisplayRegion region);

        IDisplayRegion WindowIdIsActive(int windowId);

        IDisplayWindow GetWindowByRegion(IDisplayRegion region);

        IDisplayWindow GetWindowByHandle(string windowHandle);

        IDisplayRegion FindDisplayRegionById(Guid displayRegionId);

        IDisplayRegion FindDisplayRegionBySourceInstanceId(Guid sourceInstanceId);

        IDisplayWindow GetWindowByWindowNumber(int windowNumber);

        IDisplayWindow Remove(IDisplayRegion region);

        int GenerateNextCommandLineWindowId();

        void UnanchorOpenWindows();

        List<IDisplayWindow> GetWindowsByZOrder();

        void ReapplyFrame(IDisplayRegion displayRegion);

        bool TurnFrameOnOrUpdate(WallFrameModel frameModel);

        void TurnFrameOff();
    }
}
