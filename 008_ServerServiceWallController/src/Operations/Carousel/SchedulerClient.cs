/*
 * Connects one carousel region's callback to the shared scheduler. Initialise records the
 * subscription time and registers the client. After that, each tick calls Update, which passes the
 * tick time and the time elapsed since subscription to the callback. A per-client semaphore guards
 * the callback and the in-progress task, and DisposeAsync deregisters the client and clears the
 * callback so later ticks do nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utility;
using Server.Domain.Models.Windows;

namespace Server.Service.WallController.Operations.Carousel
{
    public class SchedulerClient : ISchedulerClient
    {
        private readonly SemaphoreSlim schedulerClientSemaphore = new SemaphoreSlim(1, 1);

        private Func<DateTime, TimeSpan, Task> registeredCallback;

        private long subscribedTime = 0;
        private Task inProgressTask;

        private static int currentSchedulerClientId;
        private readonly int schedulerClientId;
        private readonly IScheduler scheduler;

        public SchedulerClient(IScheduler parentScheduler)
        {
            ValueGuard.ThrowIfNull(parentScheduler, nameof(parentScheduler));
            scheduler = parentScheduler;

            lock (scheduler)
            {
                // Ids come from a static counter shared by all instances and start at 1.
                schedulerClientId = ++currentSchedulerClientId;
            }
        }

        public void Initialise(Func<DateTime, TimeSpan, Task> callback)
        {
            ValueGuard.ThrowIfNull(callback, nameof(callback));
            registeredCallback = callback;
            // Stored as UTC ticks; GetTimeSinceScheduleStart measures elapsed time against this
            // value.
            subscribedTime = DateTime.UtcNow.Ticks;
            scheduler.RegisterClient(this);
        }

        public void Update(DateTime currentTime)
        {
            try
            {
                schedulerClientSemaphore.Wait();
                if (registeredCallback == null)
                {
                    return;
                }

                var timeSinceScheduleStart = GetTimeSinceScheduleStart(currentTime);
                

                // A tick that arrives while the last callback is unfinished is dropped rather than
                // queued, so callbacks for one client never overlap.
                if(inProgressTask != null && !inProgressTask.IsCompleted)
                {
                    return;
                }
                
                // The task is stored without being awaited, so Update returns as soon as the
                // callback yields.
                inProgressTask = registeredCallback(currentTime, timeSinceScheduleStart);
            }
            finally
            {
                schedulerClientSemaphore.Release();
            }
        }

        public async Task DisposeAsync(bool skipTaskBlocking = false)
        {
            try
            {
                schedulerClientSemaphore.Wait();
                scheduler.DeregisterClient(this);

                // With skipTaskBlocking set, a running callback is left to finish on its own.
                if (inProgressTask != null && !inProgressTask.IsCompleted && !skipTaskBlocking)
                {
                    await inProgressTask;
                }

                registeredCallback = null;
            }
            finally
            {
                schedulerClientSemaphore.Release();
            }
        }

        public TimeSpan GetTimeSinceScheduleStart(DateTime currentTime)
        {
            // currentTime is converted to UTC first. Example: subscribing at 10:00:00 UTC and a
            // tick at 10:00:05 UTC gives 5 seconds.
            return TimeSpan.FromTicks(currentTime.ToUniversalTime().Ticks - subscribedTime);
        }
    }
}
