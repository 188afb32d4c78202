using System;

namespace Shared.WallIcons.Enums
{
    /// <summary>
    /// Type of wall icon.
    /// </summary>
    public enum WallIconType
    {
        /// <summary>
        /// MaterialDesignPackIcon.
        /// </summary>
        MaterialDesignPackIcon,
        /// <summary>
        /// CustomIcon.
        /// </summary>
        CustomIcon
    }
}
