/*
 * Static frame loop. StartTick creates a DispatcherTimer at TARGET_FPS. Each Tick updates MTimer
 * timers, runs the persistent tick delegates and the main callback, then drains the one-time
 * queue. Exceptions are logged and reported through CrashCallback. PauseTick and RestoreTick stop
 * and resume the timer, and ExternalTriggeredTick runs a frame on demand unless paused. The class
 * also keeps an in-memory network message log that PrintLog writes out as semicolon-separated
 * lines.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using Server.Service.WebSocketServer.Core;
using System.IO;
using WallControlMessaging.Messages;

using System.Windows.Media.Animation;
using WallControlMessaging;

namespace Server.Service.WebSocketServer
{
    public class TickSystem            
    {
        private static List<Action> _tickDelegateList = new List<Action>();
        /// <summary>
        /// A concurrent queue, so other threads can add actions; they run at the end of the next
        /// tick.
        /// </summary>
        public static ConcurrentQueue<Action> OneTimeTickQueue = new ConcurrentQueue<Action>();
        private static DispatcherTimer _frameTimer = null;
        private static bool _isPaused = false;

        /// <summary>
        /// Counts up and resets to 0 when it reaches 1000, so it stays within 0 to 999.
        /// </summary>
        public static int TickIdx { get; private set; }

        private static Action _tickCallback;
        /// <summary>
        /// Read only in StartTick: 120 gives an interval of 1/120 s, about 8.33 ms. Changing it
        /// later does not affect a timer that already exists.
        /// </summary>
        public static int TARGET_FPS = 120;
        public static Action CrashCallback;            


        /// <summary>
        /// Adding the same delegate again, meaning the same target and method, is ignored.
        /// </summary>
        public static void AddToTick(Action tickDelegate)
        {
            if (!_tickDelegateList.Contains(tickDelegate))
            {
                _tickDelegateList.Add(tickDelegate);
            }
        }

        public static void RemoveFromTick(Action tickDelegate)
        {
            _tickDelegateList.Remove(tickDelegate);
        }

        /// <summary>
        /// The check scans the queue so that one action is not queued twice for the same drain.
        /// </summary>
        public static void AddOnceInThisTick(Action oneTimeTickDelegate)
        {
            if (!OneTimeTickQueue.Contains(oneTimeTickDelegate))
            {
                OneTimeTickQueue.Enqueue(oneTimeTickDelegate);
            }
        }

        


        /// <summary>
        /// Must run before ExternalTriggeredTick, because Tick calls _tickCallback without a null
        /// check.
        /// </summary>
        public static void StartTick(Action tickCallback, Action crashCallback)
        {
            _tickCallback = tickCallback;
            CrashCallback = crashCallback;

            _frameTimer = new DispatcherTimer();
            _frameTimer.Tick += new EventHandler(Tick);
            _frameTimer.Interval = TimeSpan.FromSeconds(1d / TARGET_FPS);
            
            // If PauseTick ran first, the timer is created stopped and RestoreTick starts it
            // later.
            if (!_isPaused)
            {
                _frameTimer.Start();
            }
        }

        public static void PauseTick()
        {
            if (!_isPaused)
            {
                _isPaused = true;

                if (_frameTimer != null) { _frameTimer.Stop(); }
            }
        }

        public static void RestoreTick()
        {
            if (_isPaused)
            {
                _isPaused = false;

                if (_frameTimer != null) { _frameTimer.Start(); }
            }
        }


        public static void ExternalTriggeredTick()
        {
            if (_isPaused) return;

            Tick(null, null);
        }


        /// <summary>
        /// Timers update first so that the delegates after them see the current animation values.
        /// The delegate list is copied, so a delegate may add or remove itself during its own call.
        /// </summary>
        private static void Tick(object sender, EventArgs e)
        {
            try
            {

                TickIdx++;
                if (TickIdx == 1000) { TickIdx = 0; }

                MTimer.UpdateTimers();


                if (_tickDelegateList.Count > 0)
                {
                    var list = new List<Action>(_tickDelegateList);

                    foreach (Action tickDelegate in list)
                    {
                        tickDelegate();
                    }
                }


                _tickCallback();


                //--------------------------------------
                // One Time Delegate
                Action oneTimeTickDelegate;
                // Loops until the queue is empty, so actions queued during the drain still run in
                // this tick.
                while (OneTimeTickQueue.TryDequeue(out oneTimeTickDelegate))
                {
                    oneTimeTickDelegate();
                }
            }
            catch (Exception ex)
            {
                // An exception skips the rest of this frame; any one-time actions not yet run stay
                // queued for the next tick.
                MLog.LogError("TickCrash. msg=" + ex.Message + " st=" + ex.StackTrace);

                if (CrashCallback != null)
                {
                    CrashCallback();
                }
            }
        }

        public static void LogMessage(bool outgoing, string message, long processLength, long tick)
        {
            string inOrOut = outgoing ? "Outgoing" : "Incoming";
            // Each entry holds direction, message text, process length and tick. The list starts
            // with capacity 2000 and grows as needed.
            _networkMessagesLog.Add(new Tuple<string, string, long, long>(inOrOut, message, processLength, tick));
        }

        /// <summary>
        /// Overwrites the file with one line per entry, for example "Incoming;text;12;345". Any
        /// exception during the write is ignored.
        /// </summary>
        public static void PrintLog(string filename)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(filename))
                {
                    foreach (var log in _networkMessagesLog)
                    {
                        writer.WriteLine($"{log.Item1};{log.Item2};{log.Item3};{log.Item4}");
                    }
                }
            }
            catch { }
        }

        static List<Tuple<string, string, long, long>> _networkMessagesLog = new List<Tuple<string, string, long, long>>(2000);
    }
}
