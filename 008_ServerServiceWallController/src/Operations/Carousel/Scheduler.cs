/*
 * Drives every registered scheduler client from one repeating timer, whose interval comes from the
 * HeartbeatTimer setting and defaults to 1000. On each tick it takes a snapshot of the client list
 * and calls Update on each client in parallel with the tick's time. Clients are added and removed
 * under a list lock, and ticks are serialized by a separate tick lock. Start and Stop switch the
 * timer without touching registrations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Utility;
using Core.Utility.Abstractions;
using Core.Utility.Interfaces;
using Core.Utility.Models;
using Server.Domain.Models.Windows;

namespace Server.Service.WallController.Operations.Carousel
{
    public sealed class Scheduler : IScheduler, IDisposable
    {
        private readonly object scheduleTickLockObj = new object();
        private readonly object scheduleListLockObj = new object();
        private readonly List<ISchedulerClient> scheduleListeners;

        private readonly ITimerProxy timerProxy;

        public Scheduler(IConfig config, ITimerProxy passedTimerProxy)
        {
            scheduleListeners = new List<ISchedulerClient>();

            var heartBeat = config.GetSetting("HeartbeatTimer", 1000);
            timerProxy = passedTimerProxy;
            timerProxy.CreateTimer(heartBeat);

            timerProxy.Elapsed += OnTimerTick;
        }

        public void RegisterClient(ISchedulerClient schedulerClient)
        {
            ValueGuard.ThrowIfNull(schedulerClient,nameof(schedulerClient));

            lock (scheduleListLockObj)
            {
                // Registering the same client twice is ignored, so no client is updated twice in
                // one tick.
                if (scheduleListeners.Contains(schedulerClient))
                {
                    return;
                }

                scheduleListeners.Add(schedulerClient);
            }
        }

        public void DeregisterClient(ISchedulerClient schedulerClient)
        {
            ValueGuard.ThrowIfNull(schedulerClient,nameof(schedulerClient));
            
            lock (scheduleListLockObj)
            {
                scheduleListeners.Remove(schedulerClient);
            }
        }

        private void OnTimerTick(object sender, ScheduledEventArgs scheduledEventArgs)
        {
            var scheduledEventTime = scheduledEventArgs.CurrentTime;

            
            // The tick lock keeps a slow tick from overlapping the next one; Parallel.ForEach
            // returns only after every Update call has returned.
            lock (scheduleTickLockObj)
            {
                List<ISchedulerClient> listeners;
                lock (scheduleListLockObj)
                {
                    // Copying the list lets clients register or deregister during a tick without
                    // changing the collection being iterated.
                    listeners = scheduleListeners.ToList();
                }

                Parallel.ForEach(listeners, scheduleListener => scheduleListener.Update(scheduledEventTime));
            }
        }

        public void Start()
        {
            // Starting a timer that is already active does nothing.
            if (timerProxy.IsActive)
            {
                return;
            }

            timerProxy.Start();
        }

        public void Stop()
        {
            timerProxy.Stop();
        }

        public void Dispose()
        {
            // Unsubscribing first stops new ticks from reaching OnTimerTick, and taking the tick
            // lock waits for any tick already running before the list is cleared.
            timerProxy.Elapsed -= OnTimerTick;

            Stop();

            lock (scheduleTickLockObj)
            {
                scheduleListeners.Clear();
            }

            // ReSharper disable once SuspiciousTypeConversion.Global
            (timerProxy as IDisposable)?.Dispose();
        }
    }
}
