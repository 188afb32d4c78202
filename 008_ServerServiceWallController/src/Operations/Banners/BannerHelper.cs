namespace Server.Service.WallController.Operations.Banners
{
    using Domain.Enums;
    using Domain.Models.Asset;

    /// <summary>
    /// Class to return banner helpful values.
    /// </summary>
    public class BannerHelper : IBannerHelper
    {
        private const int MaximumBannerIterations = 32_768;

        /// <summary>
        /// Get the correct number of iterations for a banner with the given definition.
        /// This controls how many frames the banner will do in its pre-rendering.
        /// It needs to be computed from the definition if the banner scrolls it likely
        /// needs to be thousands of frames if its rendered from left to right.
        /// </summary>
        /// <param name="definition">The banner definition to get the iteration value for.</param>
        /// <returns>The number of frames to pre-render a banner for, given the definition.</returns>
        public int GetIterationValue(IBannerDefinition definition)
        {
            if (definition.ScrollSpeed != BannerScrollSpeed.Off)
            {
                return MaximumBannerIterations;
            }

            switch (definition.TextAlignment)
            {
                case TextAlignment.Left:
                    return 2;
                case TextAlignment.Centre:
                    return 1;
                case TextAlignment.Right:
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Gets the value describing how frequently the banner should be rendered,
        /// in either speedy, medium, or slow, as measured in milliseconds.
        /// </summary>
        /// <param name="blinkSpeed">The blink speed enum.</param>
        /// <returns>The value to specify how frequently the banner should be rendered.</returns>
        public int GetBannerBlinkSpeed(BannerBlinkSpeed blinkSpeed)
        {
            switch (blinkSpeed)
            {
                case BannerBlinkSpeed.Fast:
                    return 10;
                case BannerBlinkSpeed.Medium:
                    return 25;
                case BannerBlinkSpeed.Slow:
                    return 50;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Gets the value describing how should the banner scroll across over the screen.
        /// </summary>
        /// <param name="scrollSpeed">The scroll speed enum.</param>
        /// <param name="reverseDirection">Flag to inform if the banner should scroll in reverse direction.</param>
        /// <returns>The value to specify the banner scrolling speed.</returns>
        public int GetBannerScrollSpeed(BannerScrollSpeed scrollSpeed, bool reverseDirection)
        {
            int resultScrollSpeed = 0;

            switch (scrollSpeed)
            {
                case BannerScrollSpeed.Slow:
                    resultScrollSpeed = 4;
                    break;
                case BannerScrollSpeed.Medium:
                    resultScrollSpeed = 6;
                    break;
                case BannerScrollSpeed.Fast:
                    resultScrollSpeed = 10;
                    break;
                default:
                    return 0;
            }

            if (!reverseDirection)
            {
                return resultScrollSpeed;
            }

            return -resultScrollSpeed;
        }
    }
}
