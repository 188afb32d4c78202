/*
 * Carries a list of DisplayBrightness values to event handlers. The constructor keeps the given
 * list reference as passed, with no null check.
 */
using System;
using System.Collections.Generic;
using Client.Domain.Models;

namespace Client.ServiceReference.EventArgsModels
{
    public class BrightnessChangedEventArgs : EventArgs
    {
        public BrightnessChangedEventArgs(List<DisplayBrightness> brightnessLevels)
        {
            BrightnessLevels = brightnessLevels;
        }

        public List<DisplayBrightness> BrightnessLevels { get; }
    }
}
