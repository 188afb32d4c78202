/*
 * Factory contract with explicit Initialise and Dispose steps around banner creation.
 */
using NativeAPIs.Shared.Banners.Interfaces;

using System;

namespace NativeAPIs.BannersEasy.Factories
{
    public interface IBannersFactory
    {
        void Dispose();

        void Initialise();

        /// <summary>
        /// Takes the text, the left, top and right placement, the scroll step, the iteration count
        /// and the timer period.
        /// </summary>
        IBanner CreateBanner(string bannerString, int left, int top, int right, int pixelIncrement, int iterations, TimeSpan updatePeriod);
    }
}
