/*
 * Animates a double from a start value to an end value over the timer's duration. Each Start
 * overload stores the range and the curve, then calls the base Start. On every tick TickCalc turns
 * the elapsed time into a factor and a Value. Jump mode uses an exponential ease-out and linear
 * mode uses the plain time fraction.
 */
using System;


namespace Server.Service.WebSocketServer
{
    public class MTimer_double : MTimer
    {
        private double _startVal;
        private double _endVal;
        private double _distance;
        /// <summary>
        /// Every Start overload sets this to true; only StartLinear clears it.
        /// </summary>
        private bool _isJumpAnimation = true;
        /// <summary>
        /// Keeps the last value given. Only the seven-parameter Start changes it, so later plain
        /// Start calls reuse that speed.
        /// </summary>
        private double _speedConst = MTimer.JUMP_ANIM_SPEED_CONST;
        private double _value;
        private double _linearFactor;
        private double _factor;

        public double Value
        {
            get { return _value; }
        }

        /// <summary>
        /// The time fraction before easing, from 0 to 1.
        /// </summary>
        public virtual double LinearFactor
        {
            get { return _linearFactor; }
        }

        public double Factor
        {
            get { return _factor; }
        }
                
        public void Start(double startVal, double endVal, double duration_ms, StopDelegate stopDelegate, TickDelegate tickDelegate, bool tickBeforeEndCheck)            
        {
            _startVal = startVal;
            _endVal = endVal;
            _distance = _endVal - startVal;
            _isJumpAnimation = true;
            _value = _startVal;
            _linearFactor = 0;
            _factor = 0;

            Start(duration_ms, stopDelegate, tickDelegate, tickBeforeEndCheck);
        }


        public void Start(double startVal, double endVal, double duration_ms, StopDelegate stopDelegate, TickDelegate tickDelegate, bool tickBeforeEndCheck, double speedConst)
        {
            _startVal = startVal;
            _endVal = endVal;
            _distance = _endVal - startVal;
            _isJumpAnimation = true;
            _speedConst = speedConst;
            _value = _startVal;
            _linearFactor = 0;
            _factor = 0;

            Start(duration_ms, stopDelegate, tickDelegate, tickBeforeEndCheck);
        }

        public void StartLinear(double startVal, double endVal, double duration_ms, StopDelegate stopDelegate, TickDelegate tickDelegate, bool tickBeforeEndCheck)
        {
            _startVal = startVal;
            _endVal = endVal;
            _distance = _endVal - startVal;
            _isJumpAnimation = false;
            _value = _startVal;
            _linearFactor = 0;
            _factor = 0;

            Start(duration_ms, stopDelegate, tickDelegate, tickBeforeEndCheck);
        }


        /// <summary>
        /// Elapsed time over duration, capped at 1; a duration of 0 gives 1. With the default 0.05
        /// at a time fraction of 0.1, jump mode gives 1 - e^-2 ≈ 0.865. The curve never reaches 1
        /// by itself, so it is forced to 1 at the end so that Value lands exactly on endVal.
        /// </summary>
        public override void TickCalc()
        {

            _factor = 1;

            if (Duration_ms > 0)
            {
                _factor = TimeStamp_ms / Duration_ms;
            }

            _factor = Math.Min(_factor, 1);

            _linearFactor = _factor;

            if (_isJumpAnimation)
            {
                double factor2 = 1 - Math.Exp(-_factor / _speedConst);

                if (_factor >= 1) { factor2 = 1; }

                _factor = factor2;
            }


            // For example, 10 to 30 at factor 0.5 gives 20.
            _value = _startVal + _distance * _factor;

        }



    }
}
