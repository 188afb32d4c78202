/*
 * Builds ClientDisplayRegion wrappers. It holds the shared operation objects, notification
 * service, repository and template-cell check once, so each Create call needs only the region,
 * service proxy and wall. Every wrapper it makes receives the same dependency instances.
 */
using Client.Core.Interface.Services;
using Client.Core.Repositories;
using Client.Domain.Models;
using Client.ServiceReference;
using Client.WallController.Carousel;
using Core.Utility;

namespace Client.WallController.Windows
{
    public class ClientDisplayRegionFactory : IClientDisplayRegionFactory
    {
        private readonly IWindowOperations windowOperations;
        private readonly ICarouselOperations carouselOperations;
        private readonly ILocalNotificationService localNotificationService;
        private readonly ISourceDefinitionRepository sourceDefinitionRepository;
        private readonly IWindowTemplateCellCheckOperation windowTemplateCellCheckOperation;

        /// <summary>
        /// Only the two operation objects and the notification service are null-checked. The
        /// repository and template-cell check are stored as given and passed on unchecked.
        /// </summary>
        public ClientDisplayRegionFactory(IWindowOperations windowOperations, ICarouselOperations carouselOperations, ILocalNotificationService localNotificationService, ISourceDefinitionRepository sourceDefinitionRepository, IWindowTemplateCellCheckOperation windowTemplateCellCheckOperation)
        {
            ValueGuard.ThrowIfNull(windowOperations, nameof(windowOperations));
            ValueGuard.ThrowIfNull(carouselOperations, nameof(carouselOperations));
            ValueGuard.ThrowIfNull(localNotificationService, nameof(localNotificationService));

            this.windowOperations = windowOperations;
            this.carouselOperations = carouselOperations;
            this.localNotificationService = localNotificationService;
            this.sourceDefinitionRepository = sourceDefinitionRepository;
            this.windowTemplateCellCheckOperation = windowTemplateCellCheckOperation;
        }

        /// <summary>
        /// Checks the three per-call arguments, which the wrapper's constructor checks again. Each
        /// call returns a new wrapper, so two calls for the same region give two objects, each
        /// subscribed to its PropertyChanged.
        /// </summary>
        public ClientDisplayRegion Create(IDisplayRegion region, IServiceProxy service, IWall wall)
        {
            ValueGuard.ThrowIfNull(region, nameof(region));
            ValueGuard.ThrowIfNull(service, nameof(service));
            ValueGuard.ThrowIfNull(wall, nameof(wall));

            return new ClientDisplayRegion(region, service, wall, this.windowOperations, this.carouselOperations, this.localNotificationService, this.sourceDefinitionRepository, this.windowTemplateCellCheckOperation);
        }
    }
}
