using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Server.Core.Interface.Repositories
{
    public interface IOsdVariableRepository
    {
        /// <summary>
        /// The osd variables
        /// </summary>
        ReadOnlyObservableCollection<string> Variables { get; }

        /// <summary>
        /// Initialise the osd variable repository
        /// </summary>
        /// <returns>A <see cref="Task"/></returns>
        Task Initialise();
    }
}
