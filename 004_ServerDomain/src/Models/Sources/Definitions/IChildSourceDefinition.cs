/*
 * Describes a source definition that hangs off a parent. SetParent supplies the parent, while both
 * parent properties stay read-only.
 */
namespace Server.Domain.Models.Sources.Definitions
{
	using System;

	public interface IChildSourceDefinition : ISourceDefinition
	{
		Guid ParentSourceDefinitionId { get; }
		ISourceDefinition ParentSourceDefinition { get; }

		void SetParent(ISourceDefinition parentSourceDefinition);
	}
}
