using System;
using SystemInterface.IO;

namespace Client.Domain.Models
{
    public interface ILayout
    {
        #region Public Properties

        /// <summary>
        /// Gets layout id.
        /// </summary>
        Guid LayoutId { get; set; }

        /// <summary>
        /// The client that was responsible for saving the layout.
        /// </summary>
        Guid ClientWallInstanceId { get; set; }

        /// <summary>
        /// Flag to determine whether this is a local layout
        /// </summary>
        bool IsLocalLayout { get; }

        // Used by IsLocalLayout to see if this is a local dat file for drag drop loads
        IFileInfo LocalLayoutFile { get; set; }
        string Name { get; set; }
        LayoutTemplate LayoutTemplate { get; set; }

        #endregion Public Properties
    }
}
