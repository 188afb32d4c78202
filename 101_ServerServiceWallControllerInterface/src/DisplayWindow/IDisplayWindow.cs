using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using Server.Domain.Models;
using Server.Domain.Models.Frame;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Templates;
using Server.Domain.Models.Windows;

namespace Server.Service.WallController.Interface.DisplayWindow
{
    public interface IDisplayWindow
    {
        event EventHandler Closed;

        WindowStyle WindowStyle { get; }

        IDisplayRegion Region { get; }

        NordeviaRect RestorePosition { get; set; }

        IEnumerable<IDisplayRegion> AllDisplayRegionsIncludingNested { get; }

        void ApplyTemplate(Template template);

        Task UpdateDisplayRegionAndInvokeCallbacksAsync(IDisplayRegion displayRegion);

        Task InitialiseDisplayRegionAsync(IDisplayRegion displayRegion);

        Task ApplyWindowHandleOperationAsync(IDisplayRegion targetRegion, ISourceInstance sourceInstance, Func<IntPtr, int> windowHandleOperation);

        void UpdateContentPresenterAspectRatio(NordeviaSize size);

        Task SetContentAsync(IDisplayRegion targetRegion, ISourceInstance sourceInstance);

        Task ClearContentPresentersContent();

        Task CloseActiveSourceAsync(ISourceInstance sourceInstance);

        void SetWindowBorders(bool hasBorders, IDisplayRegion useRegion);

        void SetSize(NordeviaSize windowSize);

        void SetId(int windowId);

        NordeviaRect SetMaximised();

        NordeviaRect SetRestored();

        void SetPosition(NordeviaPoint windowPosition);

        void UpdateTemplateInfo(IPositionalTemplateCell cellInfo);

        void BringToFront();

        void SendToBack();

        void UnanchorWindow();

        void UpdateRegionFrame(WindowFrameModel windowFrameModel);

        void TurnFrameOnOrUpdate(WallFrameModel frameModel);

        void TurnFrameOff();

        void Show();

        void Close();
    }
}
