/*
 * Declares a scheduler whose ISchedulerClient instances are registered and deregistered, and which
 * is started and stopped.
 */
using Server.Domain.Models.Windows;

namespace Server.Service.WallController.Operations.Carousel
{
  public interface IScheduler
  {
    void RegisterClient(ISchedulerClient schedulerClient);

    void DeregisterClient(ISchedulerClient schedulerClient);

    void Start();

    void Stop();
  }
}
