/*
 * Immutable set of six blink parameters: on time, off time, and the easing mode and transition
 * time for each direction. It has value equality, so two instances with equal fields compare equal
 * and hash alike.
 */
using System;
using NativeAPIs.VfxManaged.Borders.Enums;

namespace NativeAPIs.VfxEasy.Borders.Structs
{
    public class BorderBlinkSettings : IEquatable<BorderBlinkSettings>
    {
        public BorderBlinkSettings(int onTime, VfxEasing onToOffEasingMode, int onToOffTransitionTime, int offTime, VfxEasing offToOnEasingMode, int offToOnTransitionTime)
        {
            OnTime = onTime;
            OnToOffEasingMode = onToOffEasingMode;
            OnToOffTransitionTime = onToOffTransitionTime;
            OffTime = offTime;
            OffToOnEasingMode = offToOnEasingMode;
            OffToOnTransitionTime = offToOnTransitionTime;
        }

        public int OnTime { get; }
        public VfxEasing OnToOffEasingMode { get; }
        public int OnToOffTransitionTime { get; }
        public int OffTime { get; }
        public VfxEasing OffToOnEasingMode { get; }
        public int OffToOnTransitionTime { get; }

        /// <summary>
        /// Compares all six fields. A null argument gives false, and the same reference gives true
        /// without comparing fields.
        /// </summary>
        public bool Equals(BorderBlinkSettings other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return OnTime == other.OnTime 
                && OnToOffEasingMode == other.OnToOffEasingMode 
                && OnToOffTransitionTime == other.OnToOffTransitionTime 
                && OffTime == other.OffTime 
                && OffToOnEasingMode == other.OffToOnEasingMode 
                && OffToOnTransitionTime == other.OffToOnTransitionTime;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj)) {
                return true;
            }

            // Exact type match is required, so an instance of a derived type never equals a base
            // instance through this overload.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((BorderBlinkSettings)obj);
        }

        public override int GetHashCode()
        {
            // Each field is folded in by multiplying the running value by 397 and XORing in the
            // next field, and unchecked lets the multiplications wrap instead of throwing. For
            // example, OnTime 2 with every later field 0 gives 2, then 794, 315218, and so on,
            // with wrapping once the value passes int range.
            unchecked
            {
                int hashCode = OnTime;
                hashCode = (hashCode*397) ^ (int) OnToOffEasingMode;
                hashCode = (hashCode*397) ^ OnToOffTransitionTime;
                hashCode = (hashCode*397) ^ OffTime;
                hashCode = (hashCode*397) ^ (int) OffToOnEasingMode;
                hashCode = (hashCode*397) ^ OffToOnTransitionTime;
                return hashCode;
            }
        }
    }
}
