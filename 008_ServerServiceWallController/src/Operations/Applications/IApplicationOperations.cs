/*
 * Declares application control: whether the application provider is supported, listing
 * ProcessInformation, starting and closing single applications or all of them, updating all, and
 * listing the active application source definitions.
 */
using Core.Utility.Abstractions;
using Server.Domain.Models.Sources.Definitions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Applications
{
  public interface IApplicationOperations
  {
    bool IsApplicationProviderSupported { get; }

    List<ProcessInformation> GetProcesses();

    /// <summary>
    /// The start and close overloads take either a full IApplicationSourceDefinition or only its
    /// Guid id.
    /// </summary>
    Task StartApplicationAsync(IApplicationSourceDefinition applicationSourceDefinition);

    Task StartApplicationAsync(Guid sourceDefinitionId);

    Task UpdateAllApplicationsAsync();

    Task CloseApplicationAsync(IApplicationSourceDefinition applicationSourceDefinition);

    Task CloseApplicationAsync(Guid sourceDefinitionId);

    Task CloseAllApplicationsAsync();

    List<IApplicationSourceDefinition> GetActiveApplicationSourceDefinitions();
  }
}
