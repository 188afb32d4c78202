/*
 * Runs time-based callbacks. Each started instance joins a shared static list. A host calls
 * UpdateTimers once per frame; TickSystem does this on each tick. UpdateTimers works out elapsed
 * time from UtcNow, runs TickCalc and the tick delegate, and ends timers whose duration has
 * passed. After every Start, the action set through SetRequestTickDlg is invoked so the host can
 * make sure frames keep coming. Subclasses override TickCalc to turn elapsed time into values.
 */
using System;
using System.Collections.Generic;

namespace Server.Service.WebSocketServer
{
    public class MTimer
    {
        public delegate void StopDelegate();
        public delegate void TickDelegate(double timeStamp_ms);

        public static readonly double JUMP_ANIM_SPEED_CONST = 0.05;

        private double      _duration_ms;
        private DateTime    _startTime;
        private double      _timeStamp_ms;
        private TickDelegate _tickDelegate;
        private StopDelegate _stopDelegate;
        private bool _hasStarted;
        private bool _isRunning;
        /// <summary>
        /// Decides whether the final tick reaches the tick delegate before the stop delegate runs
        /// (true) or after it (false).
        /// </summary>
        private bool _tickBeforeEndCheck;

        /// <summary>
        /// Holds every timer that has started and not yet ended. It is shared by all instances and
        /// changed only under _lock.
        /// </summary>
        private static List<MTimer> _list = new List<MTimer>();
        private static readonly object _lock = new object();
        /// <summary>
        /// Invoked after each Start; while it is null, starting a timer requests nothing.
        /// </summary>
        private static Action _requestTickDlg = null;

        public static void SetRequestTickDlg(Action requestTickDlg)
        {
            _requestTickDlg = requestTickDlg;
        }

        public static bool IsTickRequired
        {
            // True while at least one started timer has not yet ended.
            get { return _list.Count > 0; }
        }

        public static void UpdateTimers()
        {
            if (IsTickRequired)
            {
                // One timestamp is shared by every timer in this pass, so timers started together
                // stay in step.
                DateTime now = DateTime.UtcNow;

                List<MTimer> list;
                lock(_lock)
                {
                    // The loop works on a copy because EndTimer removes entries, and callbacks may
                    // start timers, while the loop runs.
                    list = new List<MTimer>(_list);
                }

                foreach(MTimer timer in list)
                {
                    timer._timeStamp_ms = (now - timer._startTime).TotalMilliseconds;

                    // With a 1000 ms timer read at 1005 ms, this branch ticks at the clamped end
                    // value first and then stops. The else branch stops first and ticks
                    // afterwards.
                    if (timer._tickBeforeEndCheck)
                    {
                        timer.TickCalc();
                        if (timer._tickDelegate != null)
                        {
                            timer._tickDelegate(timer.TimeStamp_ms);
                        }
                        if (timer.IsTimedOut)
                        {
                            timer.EndTimer();
                        }
                    }
                    else
                    {
                        if (timer.IsTimedOut)
                        {
                            timer.EndTimer();
                        }
                        timer.TickCalc();
                        if (timer._tickDelegate != null)
                        {
                            timer._tickDelegate(timer.TimeStamp_ms);
                        }
                    }                    
                }               
            }
        }

        public bool HasStarted
        {
            get { return _hasStarted; }
        }

        public bool IsRunning
        {
            get { return _isRunning; }
        }

        public bool IsTimedOut
        {
            // Also true after Cancel, because both values are then 0.
            get { return _timeStamp_ms >= _duration_ms; }
        }

        public bool IsActive
        {
            // False for a cancelled timer (duration 0) and for one that has timed out.
            get { return !IsTimedOut && _duration_ms > 0; }
        }
        public double TimeStamp_ms
        {
            get { return _timeStamp_ms; }
        }
        public double Duration_ms
        {
            get { return _duration_ms; }
        }


        public void Start(double duration_ms, StopDelegate stopDelegate, TickDelegate tickDelegate, bool tickBeforeEndCheck)
        {
            Init(duration_ms, stopDelegate, tickDelegate, tickBeforeEndCheck);

            if (_requestTickDlg != null)
            {
                _requestTickDlg();
            }
        }

        public void Start(double duration_ms, StopDelegate stopDelegate, TickDelegate tickDelegate)
        {
            Init(duration_ms, stopDelegate, tickDelegate, false);

            if (_requestTickDlg != null)
            {
                _requestTickDlg();
            }
        }

        public void Start(double duration_ms, StopDelegate stopDelegate)
        {
            Start(duration_ms, stopDelegate, null);
        }

        public virtual void TickCalc()
        {
        }

        /// <summary>
        /// Resets the shared state under the lock. A duration of 0 or less ends the timer at once,
        /// so the stop delegate runs and the timer never joins the list.
        /// </summary>
        void Init(double duration_ms, StopDelegate stopDelegate, TickDelegate tickDelegate, bool tickBeforeEndCheck)
        {
            lock (_lock)
            {
                _tickBeforeEndCheck = tickBeforeEndCheck;
                _hasStarted = true;
                _isRunning = true;
                _tickDelegate = tickDelegate;
                _stopDelegate = stopDelegate;
                _startTime = DateTime.UtcNow;

                if (duration_ms <= 0)
                {
                    _duration_ms = 0;
                    _timeStamp_ms = 0;
                    EndTimer();
                    return;
                }

                _duration_ms = duration_ms;

                // Removing before adding keeps one entry when a running timer is restarted, and
                // that timer counts again from now.
                _list.Remove(this);
                _list.Add(this);
            }
        }

        /// <summary>
        /// Moves the value to its end state without ending the timer or calling either delegate.
        /// </summary>
        public void JumpToEnd()
        {
            _timeStamp_ms = Duration_ms;
            TickCalc();
        }

        /// <summary>
        /// Clearing the stop delegate first means EndTimer removes the timer without notifying
        /// anyone.
        /// </summary>
        public void Cancel()
        {            
            _stopDelegate = null;
            _hasStarted = false;
            _duration_ms = 0;
            _timeStamp_ms = 0;
            EndTimer();
        }

        /// <summary>
        /// Removes the timer under the lock, then calls the stop delegate once. When the call comes
        /// from Init, the caller still holds the lock.
        /// </summary>
        void EndTimer()
        {
            lock (_lock)
            {
                _list.Remove(this);
                _isRunning = false;
            }
            if (_stopDelegate != null)
            {
                _stopDelegate();
            }
        }


    }
}
