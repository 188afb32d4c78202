/*
 * Exposes physical screens as PhysicalScreenModel values: all of them, plus the smallest, largest
 * and primary ones. It also tests whether a point lies on a screen.
 */
using System.Collections.Generic;
using System.Windows;
using Core.Utility.Abstractions;
using Core.Utility.Models;

namespace Core.Utility.Services
{
    public interface IWindowsScreenService
    {
        List<PhysicalScreenModel> AllScreens { get; }
        PhysicalScreenModel SmallestScreen { get; }
        PhysicalScreenModel LargestScreen { get; }
        PhysicalScreenModel PrimaryScreen { get; }
        /// <summary>
        /// The point is given as double x and y coordinates.
        /// </summary>
        bool IsOnScreen(double x, double y);
    }
}
