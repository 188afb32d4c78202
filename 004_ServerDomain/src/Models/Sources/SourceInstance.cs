/*
 * SourceInstance wraps one typed definition under a new instance id, along with a display region,
 * frame colour and callbacks assigned from outside. It guards disposal so that only one caller
 * starts it. Tag is a named label compared by name.
 */
namespace Server.Domain.Models.Sources
{
    using System;
    using System.Threading.Tasks;
    using System.Windows.Media;
    using Core.Utility;
    using Definitions;
    using Windows;

    /// <summary>
    /// Implements <see cref="ISourceInstance" />
    /// </summary>
    /// <typeparam name="T">
    /// A derived <see cref="ISourceDefinition" />
    /// </typeparam>
    public abstract class SourceInstance<T> : ISourceInstance where T : ISourceDefinition
    {
        /// <summary>
        /// disposing only moves from false to true, and that change happens under disposalLockObj.
        /// </summary>
        private readonly object disposalLockObj = new object();
        private bool disposing;

        protected SourceInstance(T sourceDefinition)
        {
            SourceDefinition = sourceDefinition;
            // Each instance gets its own id, so several instances of one definition stay
            // distinguishable.
            SourceInstanceId = Guid.NewGuid();
        }

        public Guid SourceInstanceId { get; }

        /// <summary>
        /// The source definition
        /// </summary>
        public T SourceDefinition { get; }

        ISourceDefinition ISourceInstance.SourceDefinition => SourceDefinition;

        public bool IsBuffer { get; set; }

        public virtual bool IsAudioSupported { get; }

        public virtual bool IsAudioEnabled { get; }

        public virtual bool IsAccelerationSupported { get; }

        public Func<Task> CleanUpSource { get; set; }

        public IDisplayRegion DisplayRegion { get; set; }

        public Action UpdateCropArea { get; set; }

        public Color FrameColour { get; set; }

        /// <summary>
        /// Initiates the disposal of this source instance.
        /// </summary>
        public bool InitiateDisposal()
        {
            if (disposing)
            {
                return false;
            }

            lock (disposalLockObj)
            {
                if (disposing)
                {
                    return false;
                }

                disposing = true;
                return true;
            }
        }

        public virtual void PlayAudio()
        {
            throw new NotImplementedException();
        }

        public virtual void StopAudio()
        {
            throw new NotImplementedException();
        }
    }

    public class Tag : ITag, IEquatable<Tag>
    {
        public Tag()
        {
        }

        /// <summary>
        /// The parameterless constructor leaves Name null; this one passes the name through
        /// ThrowIfNullEmptyOrWhitespace first.
        /// </summary>
        public Tag(string name) : this()
        {
            name.ThrowIfNullEmptyOrWhitespace(nameof(name));
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// Goes through the static object.Equals, so two null tags are equal and a null compared
        /// with a tag is not.
        /// </summary>
        public static bool operator ==(Tag left, Tag right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(Tag left, Tag right)
        {
            return !Equals(left, right);
        }

        public bool Equals(Tag other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Names are compared ordinally and case-sensitively, so 'Red' and 'red' are different
            // tags.
            return string.Equals(Name, other.Name);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires exactly the same runtime type, so a Tag never equals a subclass instance
            // with the same name.
            return obj.GetType() == GetType() && Equals((Tag) obj);
        }

        public override int GetHashCode()
        {
            // A null name hashes to 0, consistent with Equals treating two null-named tags as
            // equal.
            if (Name == null)
            {
                return 0;
            }

            return Name.GetHashCode();
        }
    }
}
