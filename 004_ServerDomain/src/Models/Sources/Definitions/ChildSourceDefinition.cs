/*
 * Base for a source derived from a parent definition of type T, such as a crop of a larger source.
 * The child always knows the parent's id but may receive the parent object later. This lets a
 * persisted child be rebuilt before its parent and linked afterwards through SetParent.
 */
namespace Server.Domain.Models.Sources.Definitions
{
    using System;

    public abstract class ChildSourceDefinition<T> : SourceDefinitionBase, IChildSourceDefinition where T : SourceDefinitionBase
    {
        #region Constructors

        protected ChildSourceDefinition(T parentSourceDefinition, Guid childSourceId, string name, Guid wallId) : base(childSourceId, name, wallId)
        {
            ParentSourceDefinition  = parentSourceDefinition;
            ParentSourceDefinitionId = parentSourceDefinition.SourceDefinitionId;
        }
        
        /// <summary>
        /// Useful when child needs to be created but the parent hasn't been retrieved yet - i.e. resilient child/parent persistence setup
        /// </summary>
        protected ChildSourceDefinition(Guid parentSourceDefinitionId, Guid childSourceId, string name, Guid wallId) : base(childSourceId, name, wallId)
        {
            ParentSourceDefinitionId = parentSourceDefinitionId;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Explicit interface member exposing the typed parent as a plain ISourceDefinition; it
        /// stays null until a parent is given.
        /// </summary>
        ISourceDefinition IChildSourceDefinition.ParentSourceDefinition => ParentSourceDefinition;
        public T ParentSourceDefinition { get; private set; }

        public Guid ParentSourceDefinitionId { get; }

        #endregion

        /// <summary>
        /// Links the parent once. The argument must be a T, and a parent already set may only be
        /// set again to the same reference. Repeating the call is therefore harmless, but switching
        /// to another parent throws InvalidOperationException.
        /// </summary>
        public void SetParent(ISourceDefinition parentSourceDefinition)
        {
            if (!(parentSourceDefinition is T parent))
            {
                throw new InvalidOperationException("Attempt to attach child to invalid parent source definition type");
            }

            if (ParentSourceDefinition != null && ParentSourceDefinition != parent)
            {
                throw new InvalidOperationException("Cannot change parent source definition once already set");
            }
            ParentSourceDefinition = parent;
        }
    }
}
