namespace Server.Service.WallController.Operations.Border
{
    using Domain.Enums;

    /// <summary>
    /// Factory class for turning integers into branded border flash speeds.
    /// </summary>
    public class BorderFlashSpeedFactory : IBorderFlashSpeedFactory
    {
        /// <summary>
        /// Fast Flash Speed In MS.
        /// </summary>
        private const int FastFlashSpeedInMs = 500;

        /// <summary>
        /// Medium Flash Speed In MS.
        /// </summary>
        private const int MediumFlashSpeedInMs = 1000;

        /// <summary>
        /// Slow Flash Speed In MS.
        /// </summary>
        private const int SlowFlashSpeedInMs = 2000;

        /// <summary>
        /// Convert from enum to int.
        /// </summary>
        /// <param name="borderFlashSpeed">The flash speed.</param>
        /// <returns>The flash speed as an std milliseconds int.</returns>
        public int IntFromBorderFlashSpeed(BorderFlashSpeed borderFlashSpeed)
        {
            switch (borderFlashSpeed)
            {
                case BorderFlashSpeed.Fast:
                    return FastFlashSpeedInMs;
                case BorderFlashSpeed.Medium:
                    return MediumFlashSpeedInMs;
                case BorderFlashSpeed.Slow:
                    return SlowFlashSpeedInMs;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Convert from int to enum.
        /// </summary>
        /// <param name="flashSpeed">The flash speed as an std milliseconds integer.</param>
        /// <returns>The branded border flash speed.</returns>
        public BorderFlashSpeed BorderFlashSpeedFromInt(int flashSpeed)
        {
            switch (flashSpeed)
            {
                case FastFlashSpeedInMs:
                    return BorderFlashSpeed.Fast;
                case MediumFlashSpeedInMs:
                    return BorderFlashSpeed.Medium;
                case SlowFlashSpeedInMs:
                    return BorderFlashSpeed.Slow;
                default:
                    return BorderFlashSpeed.Off;
            }
        }
    }
}
