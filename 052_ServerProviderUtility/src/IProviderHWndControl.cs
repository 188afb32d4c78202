using System;
using System.Windows;
using NativeAPIs.Shared.Rgb.Enums;
using Server.Provider.Utility.Interfaces;
using Server.Provider.Utility.Models;

namespace Server.Provider.Utility
{
    public interface IProviderHWndControl : IDisposable
    {
        event RoutedEventHandler Unloaded;

        /// <summary>
        /// Gets the handle of the Hwnd
        /// </summary>
        IntPtr Handle { get; }
        
        /// <summary>
        /// Gets the source instance associated with the hwnd control.
        /// </summary>
        INordeviaRenderedSourceInstance SourceInstance { get; }

        /// <summary>
        /// Gets a reference to the source provider managing this window.
        /// </summary>
        ICommandDispatcher ContentProvider { get; }

        /// <summary>
        /// the grid width.
        /// </summary>
        double ContentGridWidth { get; set; }
        
        /// <summary>
        /// the grid height (not the source height).
        /// </summary>
        double ContentGridHeight { get; set; }

        bool MaintainAspectRatioOfSource { get; set; }

        RotationAngle RotationAngleOfSource { get; set; }

        Action<IntPtr> HandleAvailable { get; set; }

        void SetSourceInstance(INordeviaRenderedSourceInstance sourceInstance, ICommandDispatcher provider);

        void Initialize(double height, double width);

        void Dispose();
    }
}
