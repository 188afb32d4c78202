namespace Client.Domain.Enums
{
    /// <summary>
    /// Gravity for an object snap anchor.
    /// </summary>
    public enum SnapGravityType
    {
        /// <summary>
        /// Use <see cref="DisplayGroup"/> bounds as snap reference.
        /// </summary>
        DisplayGroup,

        /// <summary>
        /// Use <see cref="Screen"/> bounds as snap reference.
        /// </summary>
        Screen,

        /// <summary>
        /// Use <see cref="Wall"/> bounds as snap reference.
        /// </summary>
        Wall
    }
}
