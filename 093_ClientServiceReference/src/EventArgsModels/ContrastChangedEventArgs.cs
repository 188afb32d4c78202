/*
 * Carries a list of DisplayContrast values to event handlers. The list reference is kept as
 * passed, including null.
 */
using System;
using System.Collections.Generic;
using Client.Domain.Models;

namespace Client.ServiceReference.EventArgsModels
{
    public class ContrastChangedEventArgs : EventArgs
    {
        public ContrastChangedEventArgs(List<DisplayContrast> contrastLevels)
        {
            ContrastLevels = contrastLevels;
        }

        public List<DisplayContrast> ContrastLevels { get; }
    }
}
