using System;
using System.Linq;
using System.Threading.Tasks;

namespace Shared.Sources.Interfaces
{
    public interface ICloseBannerOperations
    {
        /// <summary>
        /// Closes the banner with provided banner region id.
        /// Checks the opacity and if value == 0d, removes banner from banner collection.
        /// If value greater than 0d, animates the closing with an animator. Upon compeletion
        /// of animation closed event is fired.
        /// </summary>
        /// <param name="bannerRegionId">
        /// Banner Region Id to close
        /// </param>
        Task CloseBannerAsync(Guid bannerRegionId, bool triggerCallBack = true);

        /// <summary>
        /// Closes the all the banners from the banner collection.
        /// </summary>
        Task CloseAllBannerAsync();

        /// <summary>
        /// Closes the banner that was created from the specified bannerDefinition Id
        /// </summary>
        /// <param name="bannerDefinitionId">
        /// Source definition of the banner to close
        /// </param>
        Task CloseBannerRegionContainingDefinition(Guid bannerDefinitionId);

        /// <summary>
        /// Closes the transient banner for a given definition
        /// </summary>
        /// <param name="bannerDefId">
        /// Banner Definition Id to close
        /// </param>
        Task DeleteTransientBanner(Guid bannerDefId);
    }
}
