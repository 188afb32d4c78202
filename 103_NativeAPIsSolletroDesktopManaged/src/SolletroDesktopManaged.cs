/*
 * Stand-in for the managed wrapper of the SOLLETRO display driver's desktop API. The driver and its
 * graphics card are a device that is not here, so this finds what a machine without them has: no
 * Nordevia screens, no display groups, no WDDM driver, and no Windows display that belongs to the card.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using NativeAPIs.SolletroDesktopManaged.Native;

namespace NativeAPIs.SolletroDesktopManaged
{
    public class SolletroDesktopManaged
    {
        private bool isLoaded;

        /// <summary>
        /// Loads the desktop API of the display driver.
        /// </summary>
        public void Load()
        {
            isLoaded = true;
        }

        /// <summary>
        /// Selects the wall whose screens the following calls describe; null selects the local wall.
        /// </summary>
        public void SetActiveWall(string wallName)
        {
            ThrowIfNotLoaded();
        }

        public int GetNumberOfNordeviaScreens()
        {
            ThrowIfNotLoaded();
            return 0;
        }

        public NativeScreenInfo GetNordeviaScreenInformation(uint screenIndex)
        {
            ThrowIfNotLoaded();
            throw new ArgumentOutOfRangeException(nameof(screenIndex), screenIndex, "There are no Nordevia screens.");
        }

        /// <summary>
        /// Transforms a point between the display group's and the Windows desktop's coordinates. With no
        /// display group the two coincide.
        /// </summary>
        public Point TransformCoordinate(Point point, DgcdtTransformation transformation)
        {
            ThrowIfNotLoaded();
            return point;
        }

        public bool IsNordeviaDisplay(string deviceName)
        {
            ThrowIfNotLoaded();
            return false;
        }

        public List<NativeDisplayGroupInfo> GetDisplayGroups()
        {
            ThrowIfNotLoaded();
            return new List<NativeDisplayGroupInfo>();
        }

        public bool IsWddm()
        {
            ThrowIfNotLoaded();
            return false;
        }

        private void ThrowIfNotLoaded()
        {
            if (!isLoaded)
            {
                throw new InvalidOperationException("SolletroDesktopManaged::Load has not been called.");
            }
        }
    }
}
