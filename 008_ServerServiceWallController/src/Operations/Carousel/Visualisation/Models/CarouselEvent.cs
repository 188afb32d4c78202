using System;
using Server.Service.WallController.Operations.Carousel.Visualisation.Enums;

namespace Server.Service.WallController.Operations.Carousel.Visualisation.Models
{
    /// <summary>
    /// One buffer or start of a carousel source, as shown in the carousel events view.
    /// </summary>
    public class CarouselEvent
    {
        public CarouselEvent(CarouselEventType eventType, DateTime eventDateTime, TimeSpan sinceFirstEvent)
        {
            this.EventType = eventType;
            this.EventDateTime = eventDateTime;
            this.SinceFirstEvent = sinceFirstEvent;
        }

        public CarouselEventType EventType { get; }

        public DateTime EventDateTime { get; }

        public TimeSpan SinceFirstEvent { get; }
    }
}
