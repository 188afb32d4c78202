/*
 * Carries the legacy description of a source: where its media lives, its provider, alias, input
 * and owner, a location tag and other tags, the template cell it targets, and flags for read-only,
 * inactive, pinned and cropping support.
 */
namespace Server.Domain.Models.Layouts.Legacy.Dependencies.Interfaces
{
	using System.Collections.Generic;
	using Enums;

	public interface ISourceInfoLegacy
	{
		bool IsReadOnly { get; set; }
		MediaLocation SourceMediaLocation { get; set; }
		string ProviderName { get; set; }
		string Alias { get; set; }
		string Input { get; set; }
		string Owner { get; set; }
		TagLegacy Location { get; set; }
		List<TagLegacy> Tags { get; set; }
		string TemplateCellName { get; set; }
		string OpenSourceId { get; set; }
		bool IsInactive { get; set; }
		bool IsPinned { get; set; }
		bool IsCroppingSupported { get; set; }
	}
}
