using Client.Domain.Enums;
using System.Drawing;

namespace Client.Domain.Models
{
    /// <summary>
    ///     Represents an object that can be used as a snap target.
    /// </summary>
    public interface ISnapTarget
    {
        /// <summary>
        ///     Gets the type of SnapGravity provided by this <see cref="ISnapTarget" />.
        /// </summary>
        SnapGravityType SnapGravityType { get; }

        /// <summary>
        ///     Gets the snap dimensions.
        /// </summary>
        Rectangle SnapDimensions { get; }
    }
}
