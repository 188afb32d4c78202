/*
 * Contract for snapping coordinates: grid settings, gravity-type toggles and a nearest-snap-point
 * lookup, built by Initialise from an editor context and the edited wall.
 */
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.WallManagement.Enums;
using System.ComponentModel;

namespace Client.WallManagement.Models
{
    public interface ISnapField : INotifyPropertyChanged
    {
        int SnapToGridFrequency { get; set; }

        bool SnapToGridEnabled { get; set; }

        void Initialise(IEditorContext editorContext, Wall currentWall);

        void Cleanup();

        void SetSnapGravityTypeState(SnapGravityType snapGravityType, bool enabled);

        double GetNearestSnapPoint(SnapAxis snapAxis, double coordinate);
    }
}
