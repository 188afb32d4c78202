/*
 * Identifies where an alarm came from as a chain of typed, optionally indexed nodes, each linked
 * to its parent, and converts that chain to and from a slash-separated lowercase path such as
 * "chassis1/capturecard2". Parse builds the chain from the rightmost segment, and ToString writes
 * it from the root down. The equality and hash members walk the whole parent chain, so two sources
 * match only when every level matches. Callers cannot change an instance; only Parse sets Parent
 * after construction.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Diagnostics.Sdk.Alarms
{
    [DataContract]
    public sealed class AlarmSource
        : IEquatable<AlarmSource>
    {
        private AlarmSource()
        {
        }

        public AlarmSource(AlarmSourceType sourceType) 
        {
            SourceType   = sourceType;
            // -1 marks a source with no index, and ToString then prints only the type name.
            Index        = -1;
            Parent       = null;
        }

        public AlarmSource(AlarmSourceType sourceType, int index)
        {
            SourceType = sourceType;
            Index      = index;
            Parent     = null;
        }

        public AlarmSource(AlarmSourceType sourceType, int index, AlarmSource parent)
        {
            // Only this overload rejects a null parent; the other public constructors set Parent
            // to null, making the source a root.
            if (parent == null)
                throw new ArgumentNullException(nameof(parent));

            SourceType = sourceType;
            Index      = index;
            Parent     = parent;
        }

        [DataMember]
        public AlarmSourceType SourceType { get; private set; }

        [DataMember]
        public int Index { get; private set; }

        [DataMember]
        public AlarmSource Parent { get; private set; }

        public static AlarmSource Parse(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
                throw new ArgumentNullException(nameof(str));

            // Splitting at the last slash makes the rightmost segment the child and everything
            // before it the parent path, which is parsed recursively. For
            // "system/capturecard2/capturecardinput1" the child is CaptureCardInput 1, whose
            // parent is CaptureCard 2, which sits under System with no index.
            var parentIndex = str.LastIndexOf("/", StringComparison.InvariantCulture);
            if (parentIndex == -1)
            {
                if (!str.All(char.IsLetterOrDigit))
                    throw new ArgumentException("Alarm source string contains invalid characters", nameof(str));

                // The leading letters name the enum member and are matched case-insensitively, so
                // "CaptureCard3" and "capturecard3" both give CaptureCard. A segment that starts
                // with a digit yields an empty name, which TryParse rejects.
                var sourceTypeString = new string(str.TakeWhile(char.IsLetter).ToArray());
                AlarmSourceType sourceType;
                if (!Enum.TryParse(sourceTypeString, true, out sourceType))
                    throw new ArgumentException("Invalid source type", nameof(str));

                var sourceIndexString = new string(str.Skip(sourceTypeString.Length).TakeWhile(char.IsDigit).ToArray());
                // Rejects letters after the digits, as in "chassis1a", because the two parts then
                // no longer cover the whole segment.
                if (sourceTypeString.Length + sourceIndexString.Length != str.Length)
                    throw new ArgumentException("Invalid source type and index pair", nameof(str));

                if (sourceIndexString.Length != 0)
                {
                    int sourceIndex;
                    // Fails for digit runs too large for an int, such as eleven nines.
                    if (!int.TryParse(sourceIndexString, out sourceIndex))
                        throw new ArgumentException("Invalid source index", nameof(str));

                    return new AlarmSource(sourceType, sourceIndex);
                }
                
                return new AlarmSource(sourceType);
            }
            else
            {
                var parentSourceString = str.Substring(0, parentIndex);
                var childSourceString = str.Substring(parentIndex + 1);

                // An empty segment, as from a trailing or doubled slash, reaches the recursive
                // call as an empty string and throws ArgumentNullException.
                var parent = Parse(parentSourceString);

                var child = Parse(childSourceString);
                child.Parent = parent;

                return child;
            }
        }

        public override string ToString()
        {
            var result = string.Empty;
            if (Index == -1)
                result = $"{SourceType}";
            else
                result = $"{SourceType}{Index}";

            if (Parent != null)
                result = $"{Parent}/{result}";

            // Lowercasing matches the case-insensitive Parse, so a source whose indexes are all -1
            // or non-negative round-trips through ToString and Parse.
            return result.ToLowerInvariant();
        }

        #region Equality members

        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                // Uses the 32-bit FNV offset basis and prime and wraps on overflow. The parent's
                // hash is folded in recursively, so the whole chain contributes, in line with
                // Equals.
                int hash = (int)2166136261;
                hash = (hash * 16777619) ^ SourceType.GetHashCode();
                hash = (hash * 16777619) ^ Index.GetHashCode();
                hash = (hash * 16777619) ^ (Parent?.GetHashCode() ?? 0);
                return hash;
            }
        }

        public override bool Equals(object obj)
        {
            var source = obj as AlarmSource;
            return source != null && Equals(source);
        }

        public bool Equals(AlarmSource alarmSource)
        {
            if (alarmSource == null)
                return false;

            // Parents compare recursively: either both are null, or both are present and equal at
            // every level up to the root.
            return SourceType == alarmSource.SourceType && Index == alarmSource.Index &&
                   (Parent == null && alarmSource.Parent == null ||
                    (Parent != null && alarmSource.Parent != null && Parent.Equals(alarmSource.Parent)));
        }

        #endregion
    }
}
