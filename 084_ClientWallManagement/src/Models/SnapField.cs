/*
 * Works out where a dragged coordinate should snap. Initialise gathers the edges of display
 * groups, screens and the other walls into separate X and Y lists of snap points. A position
 * shared by several targets keeps the strongest gravity among them. When grid snapping is on,
 * GetNearestSnapPoint rounds to the grid; otherwise it picks the strongest point in range, taking
 * the nearest one on ties. Toggling a gravity type changes a shared flag and rebuilds the lists
 * once a topology is available. Before Initialise the lists are empty and coordinates pass through
 * unchanged unless grid snapping is on.
 */
using Client.Domain.Annotations;
using Client.Domain.Enums;
using Client.Domain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Client.Common.ExtensionMethods;
using Client.Common.Model;
using Client.WallManagement.Enums;

namespace Client.WallManagement.Models
{
    internal sealed class SnapField : ISnapField
    {
        /// <summary>
        /// A strength is also a capture distance: a point attracts any coordinate within that many
        /// units of its position.
        /// </summary>
        private const double WeakGravityStrength = 100;
        private const double NormalGravityStrength = 200;
        private const double StrongGravityStrength = 400;

        private const int DefaultSnapFrequency = 120;
        /// <summary>
        /// Per-type state, with all three types starting enabled; SetSnapGravityTypeState changes
        /// these instances in place.
        /// </summary>
        private readonly Dictionary<SnapGravityType, SnapGravityInstance> gravityLookup = new Dictionary<SnapGravityType, SnapGravityInstance>
        {
            {
                SnapGravityType.Screen,
                new SnapGravityInstance { Enabled = true, GravityStrength = WeakGravityStrength }
            },
            {
                SnapGravityType.Wall,
                new SnapGravityInstance { Enabled = true, GravityStrength = NormalGravityStrength }
            },
            {
                SnapGravityType.DisplayGroup,
                new SnapGravityInstance { Enabled = true, GravityStrength = StrongGravityStrength }
            }
        };

        /// <summary>
        /// Each list holds at most one entry per position, because AddOrUpdateSnapPointList merges
        /// duplicates.
        /// </summary>
        private readonly List<SnapPoint> xSnaps = new List<SnapPoint>();
        private readonly List<SnapPoint> ySnaps = new List<SnapPoint>();
        private Wall currentWall;
        private IEditorContext editorContext;
        private int snapToGridFrequency = DefaultSnapFrequency;
        private bool snapToGridEnabled;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public int SnapToGridFrequency
        {
            get => snapToGridFrequency;
            set
            {
                // Setting the current value raises no PropertyChanged.
                if (value == snapToGridFrequency) return;
                snapToGridFrequency = value;
                OnPropertyChanged();
            }
        }

        public bool SnapToGridEnabled
        {
            get => snapToGridEnabled;
            set
            {
                if (value == snapToGridEnabled) return;
                snapToGridEnabled = value;
                OnPropertyChanged();
            }
        }

        public void Initialise(IEditorContext editorContext, Wall currentWall)
        {
            this.currentWall = currentWall;
            this.editorContext = editorContext;
            // Cleared first so that repeated calls rebuild the lists instead of adding to them.
            xSnaps.Clear();
            ySnaps.Clear();

            // The order in which types are added does not change the result, because a shared
            // position keeps the highest strength.
            var displayGroupGravity = gravityLookup[SnapGravityType.DisplayGroup];
            if (displayGroupGravity.Enabled)
            {
                foreach (var snapDisplayGroup in editorContext.ServerTopology.DisplayGroups)
                {
                    AddSnapTarget(snapDisplayGroup, displayGroupGravity.GravityStrength);
                }
            }

            var screenGravity = gravityLookup[SnapGravityType.Screen];
            if (screenGravity.Enabled)
            {
                foreach (var snapScreen in editorContext.ServerTopology.Screens)
                {
                    AddSnapTarget(snapScreen, screenGravity.GravityStrength);
                }
            }

            var wallGravity = gravityLookup[SnapGravityType.Wall];
            if (wallGravity.Enabled)
            {
                // Excludes the wall being edited, matched by Equals, so its own edges do not
                // attract it.
                foreach (var snapWall in editorContext.Walls.Where(w => !Equals(w, currentWall)))
                {
                    AddSnapTarget(snapWall, wallGravity.GravityStrength);
                }
            }
        }

        public void Cleanup()
        {
            xSnaps.Clear();
            ySnaps.Clear();
            // editorContext is kept, so SetSnapGravityTypeState can still rebuild after a cleanup.
            currentWall = null;
        }

        public void SetSnapGravityTypeState(SnapGravityType snapGravityType, bool enabled)
        {
            var snapGravity = gravityLookup[snapGravityType];
            if(snapGravity.Enabled == enabled)
                return;

            snapGravity.Enabled = enabled;
            // A rebuild needs a context with a topology; before that only the flag changes, and it
            // takes effect at the next Initialise.
            if (editorContext?.ServerTopology != null)
            {
                Initialise(editorContext, currentWall);
            }
        }

        /// <summary>
        /// Each target adds its left and right edges to X and its top and bottom edges to Y.
        /// </summary>
        private void AddSnapTarget(ISnapTarget snapTarget, double gravityStrength)
        {
            AddOrUpdateSnapPointList(xSnaps, snapTarget.SnapDimensions.X, gravityStrength);
            AddOrUpdateSnapPointList(xSnaps, snapTarget.SnapDimensions.Right, gravityStrength);
            AddOrUpdateSnapPointList(ySnaps, snapTarget.SnapDimensions.Y, gravityStrength);
            AddOrUpdateSnapPointList(ySnaps, snapTarget.SnapDimensions.Bottom, gravityStrength);
        }

        public double GetNearestSnapPoint(SnapAxis snapAxis, double coordinate)
        {
            // Grid snapping overrides gravity completely; the coordinate is rounded by RoundOff
            // using the grid frequency, which defaults to 120.
            if (snapToGridEnabled)
            {
                return coordinate.RoundOff(snapToGridFrequency);
            }

            // Example: X points at 1920 with strength 100 and at 2000 with strength 400,
            // coordinate 1900. Both are in range, since 20 ≤ 100 and 100 ≤ 400, and 2000 wins
            // because it is stronger, even though 1920 is closer.
            var foundSnap = (snapAxis == SnapAxis.X ? xSnaps : ySnaps)
                .Where(snap => Math.Abs(snap.Position - coordinate) <= snap.GravityStrength)
                .OrderByDescending(snap => snap.GravityStrength)
                .ThenBy(snap => Math.Abs(snap.Position - coordinate))
                .FirstOrDefault();

            // If no point is in range, the coordinate comes back unchanged.
            return foundSnap?.Position ?? coordinate;
        }

        private static void AddOrUpdateSnapPointList(ICollection<SnapPoint> snapPoints, int snapPoint, double gravityStrength)
        {
            var existSnapPoint = snapPoints.FirstOrDefault(s => s.Position == snapPoint);
            // A duplicate only ever raises the strength. For example, a screen edge (100) at the
            // same X as a display group edge (400) stays at 400 whichever is added first.
            if (existSnapPoint != null && existSnapPoint.GravityStrength < gravityStrength)
            {
                existSnapPoint.GravityStrength = gravityStrength;
            }
            else if (existSnapPoint == null)
            {
                snapPoints.Add(new SnapPoint { Position = snapPoint, GravityStrength = gravityStrength });
            }
        }

        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
