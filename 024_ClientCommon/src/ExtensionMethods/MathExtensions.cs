/*
 * Rounds a double to the nearest multiple of a step.
 */
using System;

namespace Client.Common.ExtensionMethods
{
    public static class MathExtensions
    {
        public static double RoundOff(this double i, double roundToNearest)
        {
            // Example: 7.3 with step 0.5 gives Round(14.6)=15, times 0.5 = 7.5.
            return Math.Round(i / roundToNearest) * roundToNearest;
        }
    }
}
