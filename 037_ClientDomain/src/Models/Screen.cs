using Client.Domain.Enums;
using Shared.Data.Enums;
using System.Drawing;

namespace Client.Domain.Models
{
    public class Screen : ISnapTarget
    {
        /// <summary>
        ///     Gets or sets the screen id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        ///     Gets or sets the position of the screen, relative to desktop origin.
        /// </summary>
        public Rectangle RelativeDesktopLocation { get; set; }

        /// <summary>
        ///     Gets or sets the position of the screen, relative to group origin.
        /// </summary>
        public Rectangle RelativeGroupLocation { get; set; }

        /// <summary>
        ///     Gets the type of SnapGravity provided by this <see cref="ISnapTarget" />.
        /// </summary>
        public SnapGravityType SnapGravityType => SnapGravityType.Screen;

        /// <summary>
        ///     Gets the screen dimensions.
        /// </summary>
        public Rectangle SnapDimensions => RelativeDesktopLocation;

        /// <summary>
        ///     Gets or sets Display Control State
        /// </summary>
        public DisplayControlState DisplayControlState { get; set; }
    }
}
