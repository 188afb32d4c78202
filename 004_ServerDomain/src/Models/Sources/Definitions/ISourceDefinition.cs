/*
 * Sets the contract shared by every source kind: identity fields, provider and media location,
 * tags, and capability flags. It also holds delegates, assigned from outside, for creating
 * instances and reading carousel defaults.
 */
namespace Server.Domain.Models.Sources.Definitions
{
	using System;
	using System.Collections.Generic;
	using System.Threading.Tasks;
	using Defaults.Interface;
	using Enums;
	using Windows;

	public interface ISourceDefinition
	{
		string Id { get; set; }
		Guid SourceDefinitionId { get; set; }
		SourceDefinitionLifetime Lifetime { get; set; }
		string Name { get; set; }
		string Identity { get; }
		string UrmIdentity { get; }
		bool RequiresReload { get; }
		string ProviderName { get; }
		MediaLocation MediaLocation { get; }
		List<ITag> Tags { get; }
		ITag LocationTag { get; set; }
		bool IsDeletable { get; }
		bool IsCroppable { get; }
		bool SupportsOsd { get; }
		bool SupportsColouredBorders { get; }
		bool CanBuffer { get; }

		/// <summary>
		/// GetNewInstanceAsync is a settable delegate, not a method, so invoking it while it is
		/// unassigned throws a NullReferenceException. It takes open parameters, the target region
		/// and a flag.
		/// </summary>
		Func<IOpenSourceParams, IDisplayRegion, bool, Task<ISourceInstance>> GetNewInstanceAsync { get; set; }
		Func<TimeSpan> GetDefaultCarouselDuration { get; set; }
		Func<TimeSpan> GetDefaultCarouselBuffer { get; set; }
		Guid WallId { get; set; }
		Func<Guid> GetSnapshot { get; set; }
		ISourceDefaults Defaults { get; set; }

		/// <summary>
		/// RequiresReload is read-only, so through this interface only ClearRequiresReload resets
		/// it.
		/// </summary>
		void ClearRequiresReload();
		void UpdateFromExisting(ISourceDefinition existingSourceDefinition);
		bool EqualsIdentity(ISourceDefinition source);
	}
}
