/*
 * Carries a request to add a source to a carousel. The originating dependency object is fixed at
 * construction, and the source to add is assigned afterwards, so it is null until set.
 */
namespace Client.Domain.Models
{
    using System.Windows;

    using Client.Domain.Sources.Interfaces;

    /// <summary>
    ///     Represents a message request to add a source carousel
    /// </summary>
    public class AddSourceCarouselMessage
    {
        /// <summary>
        ///     Initialises a new instance of the <see cref="AddSourceCarouselMessage" /> class.
        /// </summary>
        /// <param name="sender">
        ///     The carousel to add the source too.
        /// </param>
        public AddSourceCarouselMessage(DependencyObject sender)
        {
            // Stored as given, with no null check. Sender has no setter, so it cannot change after
            // construction.
            this.Sender = sender;
        }

        /// <summary>
        ///     Gets the originator of the source addition.
        /// </summary>
        public DependencyObject Sender { get; }

        /// <summary>
        ///     Gets or sets the source to be added to the carousel.
        /// </summary>
        public ISourceDefinition Source { get; set; }
    }
}
