/*
 * A named group of screens with a position relative to the desktop. It also serves as a snap
 * target, and its snap rectangle is that desktop position. Identity is the Id alone, so equality
 * and hashing ignore the name, position and screens. The parameterless constructor leaves Screens
 * null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Client.Domain.Enums;

namespace Client.Domain.Models
{
    /// <summary>
    ///     Models a display group
    /// </summary>
    public class DisplayGroup : ISnapTarget
    {
        /// <summary>
        ///     Initializes a new instance of DisplayGroup.
        /// </summary>
        /// <param name="displayGroup"></param>
        public DisplayGroup(DisplayGroup displayGroup)
        {
            Id = displayGroup.Id;
            Name = displayGroup.Name;
            RelativeDesktopLocation = displayGroup.RelativeDesktopLocation;
            // The copy gets its own list holding the same screen entries, so adding or removing
            // screens on one group leaves the other group's list unchanged.
            Screens = new List<Screen>();
            if (displayGroup?.Screens != null)
                Screens.AddRange(displayGroup.Screens);
        }

        /// <summary>
        ///     Used by Json serialiser, avoiding calls to the
        ///     copy constructor
        /// </summary>
        public DisplayGroup()
        {
        }

        /// <summary>
        ///     Unique identifier
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        ///     Name of this group
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Location relative to the desktop
        /// </summary>
        public Rectangle RelativeDesktopLocation { get; set; }

        /// <summary>
        ///     List of screens in this group
        /// </summary>
        public List<Screen> Screens { get; set; }

        /// <summary>
        /// A fixed value that tells snapping code this target is a display group.
        /// </summary>
        public SnapGravityType SnapGravityType => SnapGravityType.DisplayGroup;

        public Rectangle SnapDimensions => RelativeDesktopLocation;

        /// <summary>
        ///     Equality check
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            // Checks for the same reference first; otherwise any DisplayGroup with the same Id is
            // equal, even if its other fields differ.
            if (other == this) return true;

            var that = other as DisplayGroup;
            return that != null && that.Id == Id;
        }

        protected bool Equals(DisplayGroup other)
        {
            return Id.Equals(other.Id);
        }

        /// <summary>
        ///     Unique hashcode for this
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hashes only Id, matching Equals, so a group stays findable in a hashed collection
            // while its other fields change. Changing Id after insertion would lose it.
            return Id.GetHashCode();
        }
    }
}
