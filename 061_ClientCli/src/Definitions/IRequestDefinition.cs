using System.Threading.Tasks;

using Client.Cli.Enums;

namespace Client.Cli.Definitions
{
    /// <summary>
    /// The RequestDefinition interface.
    /// </summary>
    public interface IRequestDefinition
    {
        /// <summary>
        /// Gets or sets the processing order.
        /// </summary>
        /// <value>
        /// The processing order.
        /// </value>
        int ProcessingOrder { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether all criteria satisfied.
        /// </summary>
        /// <value>
        /// The all criteria satisfied.
        /// </value>
        bool AllCriteriaSatisfied { get; set; }

        bool Updated { get; set; }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        Category Category { get; set; }

        /// <summary>
        /// Gets or sets the target.
        /// </summary>
        /// <value>
        /// The target.
        /// </value>
        UsageTarget Target { get; set; }

        /// <summary>
        /// The validate content.
        /// </summary>
        void ValidateContent();

        /// <summary>
        /// The execute async.
        /// </summary>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<string> ExecuteAsync();
    }
}
