/*
 * Immutable pair of a minimum and a maximum NLog level, compared by value.
 */
using NLog;

namespace DesktopServer.Models
{
    public class LogLevelPair
    {
        public LogLevelPair(LogLevel min, LogLevel max)
        {
            Min = min;
            Max = max;
        }

        public LogLevel Min { get; }
        public LogLevel Max { get; }

        /// <summary>
        /// Valid only when both levels are set; the order of Min and Max is not checked.
        /// </summary>
        public bool IsValid => Min != null && Max != null;

        public override bool Equals(object other)
        {
            // A null or a non-pair becomes null through the as cast and so compares unequal.
            return Equals(other as LogLevelPair);
        }

        public bool Equals(LogLevelPair other)
        {
            return other != null && Min == other.Min && Max == other.Max;
        }
    }
}
