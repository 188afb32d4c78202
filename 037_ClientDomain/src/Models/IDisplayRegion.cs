using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;

namespace Client.Domain.Models
{
    public interface IDisplayRegion : IClientTemplateCell
    {
        event PropertyChangedEventHandler PropertyChanged;
        event EventHandler<RegionMovedEventArgs> RegionMoved;
        bool IsAnchored { get; set; }

        Guid DisplayRegionId { get; set; }

        IDisplayRegion Parent { get; set; }

        ObservableCollection<ISourceSchedule> Sources { get; }

        bool IsCarousel { get; set; }

        bool IsCarouselActive { get; set; }

        bool SkipVisionNoSignalCarousel { get; set; }

        bool IsAudioSupportedOnCurrentSource { get; set; }

        bool IsAudioEnabled { get; set; }

        List<IDisplayRegion> Regions { get; set; }

        string Title { get; set; }

        string TemplateCellName { get; set; }

        NordeviaRect WindowRect { get; set; }

        string WindowHandle { get; set; }

        /// <summary>
        /// to indicate the presence of an onscreen display for the currently active source
        /// </summary>
        bool HasOsdConfigured { get; set; }

        /// <summary>
        /// to indicate whether or not the border is visible
        /// </summary>
        bool HasColouredBorderConfigured { get; set; }

        ClientTemplate Template { get; set; }

        WindowStyle WindowStyle { get; set; }

        bool IsTransparent { get; set; }

        bool IsMaximised { get; set; }

        /// <summary>
        /// Gets and Sets choice of windows behaviours for this <see cref="IDisplayRegion"/> <see cref="IDisplayRegionWindowProperties"/>
        /// </summary>
        IDisplayRegionWindowProperties WindowProperties { get; set; }

        /// <summary>
        /// Gets the closest UnitedLayoutRegion parent up the tree (may be itself).
        /// </summary>
        /// <returns>UnitedLayoutRegion parent</returns>
        IDisplayRegion GetTopLevelParentRegion();

        /// <summary>
        /// Get the template region representing the specified cell, by searching parents then sub-regions.
        /// </summary>
        /// <param name="templateCellName">The template cell to search for.</param>
        /// <returns>The matching template region, or null.</returns>
        IDisplayRegion GetTemplateCellDisplayRegion(string templateCellName);

        /// <summary>
        /// Helper for doing whole object templates - update template cell info 
        /// </summary>
        /// <param name="column">Column number to set</param>
        /// <param name="row">Row number to set</param>
        void UpdateTemplateCellInfo(int column, int row);

        /// <summary>
        /// In ObjectTemplate world, (if there is one) call to update it
        /// </summary>
        void UpdateRectIfTemplatedCell();

        /// <summary>
        /// Used for reset on wall restart, only know based on when user is connected to the server.
        /// </summary>
        /// <param name="audioEnabled"></param>
        void SetInternalAudioEnabledFlag(bool audioEnabled);

        /// <summary>
        /// Update the specified region and its sources.
        /// </summary>
        /// <param name="region">The region to update.</param>
        /// <param name="sources">The sources list to use.</param>
        void UpdateRegionCallback(IDisplayRegion region, List<ISourceSchedule> sources);

        /// <summary>
        /// The specified sources list will replace the sources collection for this
        /// region and any child region found with a matching UniqueRegionId.
        /// </summary>
        /// <param name="sources">The sources.</param>
        void UpdateSourceList(List<ISourceSchedule> sources);

        void TriggerWindowFrameUpdate();

        WindowFrameModel WindowFrame { get; set; }
    }
}
