/*
 * Describes a cropped region of another source: CropRectangle marks the area and
 * OriginalSourceSize records the size it was taken from. Its active, crop and remote-connection
 * flags are read from ParentSource on every access, so they follow the parent without being stored
 * here. With no parent, IsActive falls back to true and the other three flags to false. The class
 * does not listen to the parent, so whoever changes the parent's state calls RefreshActiveState to
 * make bindings re-read IsActive.
 */
using System.Drawing;
using Client.Domain.Sources.Interfaces;

namespace Client.Domain.Sources
{
    /// <summary>
    /// A crop source definition
    /// </summary>
    /// <seealso cref="SourceDefinition" />
    public class CropSourceDefinition : SourceDefinition, ICropSourceDefinition
    {
        /// <summary>
        /// Gets or sets the crop rectangle.
        /// </summary>
        /// <value>
        /// The crop rectangle.
        /// </value>
        public Rectangle CropRectangle { get; set; }

        /// <summary>
        /// Gets or sets the size of the original size.
        /// </summary>
        /// <value>
        /// The size of the original.
        /// </value>
        public Size OriginalSourceSize { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        public override bool IsActive => ParentSource?.IsActive ?? true;

        /// <summary>
        /// Gets a value indicating whether this instance is crop.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is crop; otherwise, <c>false</c>.
        /// </value>
        public override bool IsCrop => ParentSource?.IsCroppable ?? false;

        /// <summary>
        /// Gets a value indicating whether this instance's remote connection is supported.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance's remote connection is supported; otherwise, <c>false</c>.
        /// </value>
        public override bool IsRemoteConnectionSupported => ParentSource?.IsRemoteConnectionSupported ?? false;

        /// <summary>
        /// Refreshes the active state.
        /// </summary>
        public void RefreshActiveState()
        {
            // Only IsActive is announced; bindings on IsCrop or the remote-connection flags are
            // not refreshed by this call, even though they also come from the parent.
            OnPropertyChanged(nameof(IsActive));
        }

        /// <summary>
        /// Gets a value indicating whether this instsoance's remote connection is configured.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instsoance's remote connection is configured; otherwise, <c>false</c>.
        /// </value>
        public override bool IsRemoteConnectionConfigured => ParentSource?.IsRemoteConnectionConfigured ?? false;
    }
}
