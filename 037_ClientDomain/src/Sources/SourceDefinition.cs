/*
 * Base for all source models: it holds the shared name, type, capability flags, tags, lifetime and
 * parent link, and raises PropertyChanged for the values the user interface watches. Derived
 * classes override the virtual IsActive, IsCrop and remote-connection flags, and call the
 * protected OnPropertyChanged either from their own setters or with an explicit property name when
 * a computed value changes. Equality and hashing use only SourceDefinitionId, so two instances
 * with the same id count as the same source whatever their other properties hold.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Client.Domain.Annotations;
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.Domain.Sources.Interfaces;

namespace Client.Domain.Sources
{
    /// <summary>
    /// Source definition away from all information dealing with adls.
    /// </summary>
    /// <seealso cref="ISourceDefinition" />
    [DebuggerDisplay("Identity = {Identity}, Name = {Name}")]
    public class SourceDefinition : ISourceDefinition, IEquatable<SourceDefinition>
    {
        /// <summary>
        /// Backing fields for the only base properties that raise change notifications; the other
        /// settable properties here are plain auto-properties and change silently.
        /// </summary>
        private string name;
        private ITag locationTag;
        private SourceDefinitionLifetime lifetime;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the source definition identifier.
        /// </summary>
        /// <value>
        /// The source definition identifier.
        /// </value>
        public Guid SourceDefinitionId { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get => name;
            set
            {
                // String == compares by value, so reassigning an equal name raises no event.
                if (value == name)
                {
                    return;
                }

                name = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the type of the source definition.
        /// </summary>
        /// <value>
        /// The type of the source definition.
        /// </value>
        public SourceDefinitionType SourceDefinitionType { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsActive => true;

        /// <summary>
        /// Gets a value indicating whether this instance's remote connection is supported.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance's remote connection is supported; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsRemoteConnectionSupported => false;

        /// <summary>
        /// Gets a value indicating whether this instance's remote connection is configured.
        /// </summary>
        public virtual bool IsRemoteConnectionConfigured => false;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is deletable.
        /// </summary>
        public bool IsDeletable { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is a crop.
        /// </summary>
        public virtual bool IsCrop => false;

        /// <summary>
        /// Gets a value indicating whether this instance can be cropped.
        /// </summary>
        public bool IsCroppable { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance supports on screen display.
        /// </summary>
        public bool SupportsOsd { get; set; }

        /// <summary>
        /// Gets a value indicating whether [supports coloured borders].
        /// </summary>
        public bool SupportsColouredBorders { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance can be buffered.
        /// </summary>
        public bool CanBuffer { get; set; }

        /// <summary>
        /// Gets or sets the lifetime.
        /// </summary>
        /// <value>
        /// The lifetime.
        /// </value>
        public SourceDefinitionLifetime Lifetime
        {
            get => lifetime;
            set
            {
                if (value == lifetime)
                {
                    return;
                }

                lifetime = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the parent source.
        /// </summary>
        /// <value>
        /// The parent source.
        /// </value>
        public ISourceDefinition ParentSource { get; set; }

        /// <summary>
        /// Gets or sets the identity.
        /// </summary>
        /// <value>
        /// The identity.
        /// </value>
        public string Identity { get; set; }

        /// <summary>
        ///     Gets the tags.
        /// </summary>
        /// <value>
        ///     The tags.
        /// </value>
        public ObservableCollection<ITag> Tags { get; set; }

        /// <summary>
        ///     Gets the location tag.
        /// </summary>
        /// <value>
        ///     The location tag.
        /// </value>
        public ITag LocationTag
        {
            get => locationTag;
            set
            {
                // The static object.Equals treats two nulls as equal and otherwise defers to the
                // tag's own Equals, so assigning an equal tag raises nothing.
                if (Equals(value, locationTag))
                {
                    return;
                }

                locationTag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        ///     Gets the tags including the location based tag.
        /// </summary>
        /// <value>
        ///     The tags including the location based tag.
        /// </value>
        public List<ITag> TagsIncludingLocationTag
        {
            get
            {
                // Builds a new list on every read, so adding to the result never touches Tags; the
                // List constructor throws ArgumentNullException if Tags has not been assigned.
                var tags = new List<ITag>(Tags);

                if (LocationTag != null)
                {
                    // The location tag goes last and is not checked against Tags: with two tags in
                    // Tags and a location tag set, the result has three entries even if the
                    // location tag is already one of the two.
                    tags.Add(LocationTag);
                }

                return tags;
            }
        }

        /// <summary>
        /// Gets or sets the source media location.
        /// </summary>
        /// <value>
        /// The source media location.
        /// </value>
        public MediaLocation SourceMediaLocation { get; set; }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator ==(SourceDefinition left, SourceDefinition right)
        {
            // The static object.Equals returns true for two nulls, false when only one is null,
            // and otherwise calls the virtual Equals(object) below, so == never throws on null
            // operands.
            return Equals(left, right);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator !=(SourceDefinition left, SourceDefinition right)
        {
            return !Equals(left, right);
        }

        /// <inheritdoc />
        public override bool Equals(object other)
        {
            // Null or any object that is not a SourceDefinition yields false; an instance of a
            // different subclass can still match by id.
            return other is SourceDefinition obj && Equals(obj);
        }

        /// <inheritdoc />
        public bool Equals(SourceDefinition other)
        {
            if (other is null)
            {
                return false;
            }

            // The same reference is equal without reading the id.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Only the id is compared; name, tags and type play no part.
            return SourceDefinitionId.Equals(other.SourceDefinitionId);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Hashes the same field Equals compares, keeping the two consistent; changing
            // SourceDefinitionId while an instance is a key in a dictionary or set leaves it in
            // the wrong bucket.
            return SourceDefinitionId.GetHashCode();
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name when a setter calls this without
        /// an argument; callers announcing a computed property pass its name with nameof.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscribers the null-conditional call does nothing; handlers run
            // synchronously on the calling thread before the setter returns.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
