using System.Collections.ObjectModel;
using Server.Domain.Models.Osd;

namespace Server.Core.Interface.Repositories
{
    /// <summary>
    /// Holds the osd models together 
    /// </summary>
    public interface IOsdRepository
    {
        /// <summary>
        /// The list of all active osd models
        /// </summary>
        ReadOnlyObservableCollection<IOsdModel> OsdModels { get; }

        /// <summary>
        /// Add an osd to the repository
        /// </summary>
        /// <param name="osdModel">A <see cref="IOsdModel"/></param>
        void AddOsd(IOsdModel osdModel);

        /// <summary>
        /// Remove an osd from the repository
        /// </summary>
        /// <param name="osdModel">A <see cref="IOsdModel"/></param>
        void RemoveOsd(IOsdModel osdModel);
    }
}
