/*
 * Routes application requests to an application provider: listing processes, and starting, closing
 * and refreshing applications. When callers pass a Guid, the matching source definition is first
 * looked up in the repository. Only the first provider given to the constructor is ever used. With
 * no provider, every operation except GetActiveApplicationSourceDefinitions throws
 * NotSupportedException, so callers can check IsApplicationProviderSupported first.
 */
using Core.Utility.Abstractions;
using Core.Utility.Exceptions;
using Server.Domain.Models.Sources.Definitions;
using Server.Provider.Utility.Interfaces;
using Shared.Sources.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Applications
{
	public class ApplicationOperations : IApplicationOperations
	{
		public ApplicationOperations(ISourceDefinitionRepository sourceDefinitionRepository, params IApplicationProvider[] providers)
		{
			this.providers = providers;
			this.sourceDefinitionRepository = sourceDefinitionRepository;
		}

		/// <summary>
		/// Evaluated again on each access. Any providers after the first are ignored.
		/// </summary>
		private IApplicationProvider Provider => providers.FirstOrDefault();

		public bool IsApplicationProviderSupported => Provider != null;

		public List<ProcessInformation> GetProcesses()
		{
			if (Provider == null)
				throw new NotSupportedException();

			return Provider.GetProcesses();
		}

		public async Task StartApplicationAsync(IApplicationSourceDefinition applicationSourceDefinition)
		{
			if (Provider == null) 
				throw new NotSupportedException();

			await Provider.StartApplicationAsync(applicationSourceDefinition);
		}

		/// <summary>
		/// Searches only definitions of application type, so an id that belongs to another kind of
		/// source counts as missing and raises SourceFailedToOpenException.
		/// </summary>
		public async Task StartApplicationAsync(Guid sourceDefinitionId)
		{
			if (Provider == null)
				throw new NotSupportedException();

			var sourceDefinition = sourceDefinitionRepository.SourceDefinitions
				.OfType<IApplicationSourceDefinition>().FirstOrDefault(s => s.SourceDefinitionId == sourceDefinitionId);

			if (sourceDefinition == null)
				throw new SourceFailedToOpenException("100009", sourceDefinitionId.ToString());

			// Delegates to the definition overload, which checks for a provider again before
			// starting.
			await StartApplicationAsync(sourceDefinition);
		}

		public async Task UpdateAllApplicationsAsync()
		{
			if (Provider == null) 
				throw new NotSupportedException();

			// ToList takes a snapshot of the matching definitions before the provider call is
			// awaited.
			var sourceDefinitions = sourceDefinitionRepository.SourceDefinitions.OfType<IApplicationSourceDefinition>().ToList();

			await Provider.UpdateApplicationStatesAsync(sourceDefinitions);
		}

		public async Task CloseApplicationAsync(IApplicationSourceDefinition applicationSourceDefinition)
		{
			if (Provider == null) 
				throw new NotSupportedException();

			await Provider.CloseApplicationAsync(applicationSourceDefinition);
		}

		/// <summary>
		/// Unlike the start-by-id overload, a missing definition here raises
		/// SourceMissingFromRepositoryException.
		/// </summary>
		public async Task CloseApplicationAsync(Guid sourceDefinitionId)
		{
			if (Provider == null)
				throw new NotSupportedException();

			var sourceDefinition = sourceDefinitionRepository.SourceDefinitions
				.OfType<IApplicationSourceDefinition>()
				.FirstOrDefault(s => s.SourceDefinitionId == sourceDefinitionId);

			if (sourceDefinition == null)
				throw new SourceMissingFromRepositoryException("100013", new SourceMissingFromRepositoryException("100013", nameof(CloseApplicationAsync)));

			await Provider.CloseApplicationAsync(sourceDefinition);
		}

		public async Task CloseAllApplicationsAsync()
		{
			if (Provider == null)
				throw new NotSupportedException();

			await Provider.CloseAllApplicationsAsync();
		}

		public List<IApplicationSourceDefinition> GetActiveApplicationSourceDefinitions()
		{
			// The only operation that does not throw without a provider. It returns an empty list
			// instead, and also when the provider itself returns null.
			return Provider?.GetActiveApplicationSourceDefinitions() ?? new List<IApplicationSourceDefinition>();
		}

		private readonly IApplicationProvider[] providers;

		private readonly ISourceDefinitionRepository sourceDefinitionRepository;
	}
}
