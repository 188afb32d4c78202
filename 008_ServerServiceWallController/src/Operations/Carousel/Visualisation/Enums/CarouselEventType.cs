/*
 * Lists the carousel event kinds; None comes first, so it is the default value.
 */
namespace Server.Service.WallController.Operations.Carousel.Visualisation.Enums
{
  public enum CarouselEventType
  {
    None,
    Buffer,
    Start,
  }
}
