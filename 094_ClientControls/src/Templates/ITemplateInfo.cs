using Client.Domain.Models;

namespace Client.Controls.Templates
{
    /// <summary>
    /// Wraps a domain template in a view model which exposes the display information required by the UI.
    /// </summary>
    public interface ITemplateInfo
    {
        /// <summary>
        /// A friendly description of the template.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// A formatted-friendly description of the template used on tooltip
        /// </summary>
        string TooltipDescription { get; }

        /// <summary>
        /// The wrapped domain template.
        /// </summary>
        ClientTemplate Template { get; }

        /// <summary>
        /// Handle interface for creating and refreshing the desktop template
        /// </summary>
        IDesktopTemplateHandling DesktopTemplateHandling { get; }

        /// <summary>
        /// Initialise this template info by passing in a domain template.
        /// </summary>
        /// <param name="template">The domain template to wrap.</param>
        void Initialize(ClientTemplate template);
    }
}
