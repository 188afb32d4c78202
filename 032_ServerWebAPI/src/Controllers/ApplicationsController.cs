/*
 * Exposes versioned HTTP endpoints that list running processes and start or stop an application
 * chosen by its source definition ID. Start and stop both resolve the ID through
 * GetSourceDefinitionOrThrow against the injected source definition repository, then hand the
 * found definition to the application operations service. A missing ID surfaces as an
 * InvalidRequestException carrying 404, which ExceptionHandlingNotificationMiddleware copies into
 * the status and title of a ProblemDetails response.
 */
using System.Net;
using Core.Utility.Abstractions;
using NSwag.Annotations;
using Server.Core.Interface.Models;
using Server.Domain.Models.Sources.Definitions;
using Server.Service.WallController.Operations.Applications;
using Server.WebAPI.Exceptions;
using Server.WebAPI.Interface.Models;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Translators;
using Shared.Sources.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Server.WebAPI.Controllers;

/// <summary>
/// Controller for application operations
/// </summary>
[Route("api/v{version:apiVersion}/[controller]")]
[ApiController]
[ApiVersion("1")]
public class ApplicationsController : ControllerBase
{
    private readonly IApplicationOperations applicationOperations;
    private readonly IProcessInformationTranslator processInformationTranslator;
    private readonly ISourceDefinitionRepository sourceDefinitionRepository;

    public ApplicationsController(IApplicationOperations applicationOperations, IProcessInformationTranslator processInformationTranslator, ISourceDefinitionRepository sourceDefinitionRepository)
    {
        this.applicationOperations = applicationOperations;
        this.processInformationTranslator = processInformationTranslator;
        this.sourceDefinitionRepository = sourceDefinitionRepository;
    }

    [HttpGet("running-processes")]
    public ActionResult<RunningProcessesDto> GetRunningProcesses()
    {
        // Each process record from the operations service is translated to a DTO one at a time; an
        // empty sequence yields an empty list rather than null.
        var processes = applicationOperations.GetProcesses();
        return new RunningProcessesDto
        {
            RunningProcesses = processes.Select(p => processInformationTranslator.TranslateProcessInformationToDto(p)).ToList()
        };
    }

    [HttpPost("{id}/start")]
    [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Source definition does not exist")]
    public async Task StartApplicationAsync(Guid id)
    {
        // The lookup runs before the async call, so an unknown ID throws before any start is
        // attempted.
        var applications = GetSourceDefinitionOrThrow(id);
        await applicationOperations.StartApplicationAsync(applications);
    }

    [HttpPost("{id}/stop")]
    [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Source definition does not exist")]
    public async Task StopApplicationAsync(Guid id)
    {
        var applications = GetSourceDefinitionOrThrow(id);
        await applicationOperations.CloseApplicationAsync(applications);
    }

    private IApplicationSourceDefinition GetSourceDefinitionOrThrow(Guid sourceDefinitionId)
    {
        // OfType drops non-application definitions first, so an ID that belongs to some other kind
        // of source definition counts as missing; if several application definitions share the ID,
        // the first in repository order wins.
        var applications = sourceDefinitionRepository.SourceDefinitions.OfType<IApplicationSourceDefinition>().FirstOrDefault(s => s.SourceDefinitionId == sourceDefinitionId);
        if (applications == null)
        {
            throw new InvalidRequestException(InvalidRequestReason.SourceDefinitionDoesNotExist, HttpStatusCode.NotFound, $"An application source definition with ID {sourceDefinitionId} does not exist");
        }

        return applications;
    }
}
