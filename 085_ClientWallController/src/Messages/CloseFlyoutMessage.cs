/*
 * Base request to close a flyout, built in one of two exclusive ways. Either it names target ids
 * with ForceClose false, or it forces the close with both ids set to Guid.Empty. DisplayWarning is
 * the only property that can be changed after construction.
 */
namespace Client.WallController.Messages
{
    using System;

    // ReSharper disable once CheckNamespace

    /// <summary>
    /// Requests to close a flyout
    /// </summary>
    public class CloseFlyoutMessage
    {
        public CloseFlyoutMessage(Guid closeThisId, Guid closeAllButId)
        {
            this.CloseThisId = closeThisId;
            this.CloseAllButId = closeAllButId;
            this.ForceClose = false;
        }

        /// <summary>
        /// In the forcing form, neither id can target a particular flyout, since both are
        /// Guid.Empty.
        /// </summary>
        public CloseFlyoutMessage(bool forceClose)
        {
            this.CloseThisId = Guid.Empty;
            this.CloseAllButId = Guid.Empty;
            this.ForceClose = forceClose;
        }

        public Guid CloseThisId { get; }

        public Guid CloseAllButId { get; }

        public bool ForceClose { get; }

        public bool DisplayWarning { get; set; }
    }
}
