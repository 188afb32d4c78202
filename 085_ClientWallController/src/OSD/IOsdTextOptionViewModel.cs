/*
 * Declares the contract for an OSD text view model: the text, a wrapping flag, a local
 * OsdTextModel, a dirty flag, and an update taking a text model and a list of variable names.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Client.WallController.OSD.Model;

namespace Client.WallController.OSD
{
    public interface IOsdTextOptionViewModel
    {
        event PropertyChangedEventHandler PropertyChanged;
        string OsdText { get; set; }
        bool IsTextWrappingEnabled { get; set; }
        OsdTextModel LocalOsdTextModel { get; }
        bool IsDirty { get; set; }
        void UpdateOsdTextModel(OsdTextModel osdTextModel, List<string> variableNames);
    }
}
