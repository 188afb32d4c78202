/*
 * Converts source schedules to and from web DTOs. Outbound, each field is copied with
 * null-tolerant fallbacks. Inbound, the DTO's definition id is looked up in a repository fetched
 * at call time, and the schedule factory rebuilds the schedule. The list helpers apply the
 * single-item methods to each element in order.
 */
namespace Server.WebAPI.Translators;

using System;
using System.Collections.Generic;
using System.Linq;

using Domain.Factories;
using Domain.Models.Sources;
using Domain.Models.Sources.Definitions;

using Interface.Models;

using InternalInterface.Translators;

using Shared.Sources.Interfaces;

/// <inheritdoc cref="ISourceScheduleTranslator" />
public class SourceScheduleTranslator : ISourceScheduleTranslator
{
    /// <summary>
    /// Invoked on every FromDto call rather than once, so each lookup uses whatever repository the
    /// factory returns at that moment.
    /// </summary>
    private readonly Func<ISourceDefinitionRepository> sourceDefinitionRepositoryFunc;
    private readonly ISourceScheduleFactory scheduleFactory;

    /// <summary>
    ///     Initialises a new instance of the <see cref="SourceScheduleTranslator"/> class.
    /// </summary>
    /// <param name="sourceDefinitionRepositoryFunc">
    ///     The <see cref="ISourceDefinitionRepository" />.
    /// </param>
    /// <param name="scheduleFactory">
    ///     The source schedule factory.
    /// </param>
    public SourceScheduleTranslator(
        Func<ISourceDefinitionRepository> sourceDefinitionRepositoryFunc,
        ISourceScheduleFactory scheduleFactory)
    {
        this.sourceDefinitionRepositoryFunc = sourceDefinitionRepositoryFunc;
        this.scheduleFactory = scheduleFactory;
    }

    /// <inheritdoc />
    public SourceScheduleDto ToDto(ISourceSchedule source)
    {
        // A null schedule yields a DTO with empty ids and zero times rather than an exception. A
        // schedule without a definition or instance yields an empty id for that part only.
        var sourceDto = new SourceScheduleDto()
        {
            SourceScheduleId = source?.SourceScheduleId ?? Guid.Empty,
            Buffer = source?.Buffer ?? TimeSpan.Zero,
            Duration = source?.Duration ?? TimeSpan.Zero,
            StartTime = source?.StartTime ?? TimeSpan.Zero,
            EndTime = source?.EndTime ?? TimeSpan.Zero,
        };

        sourceDto.SourceDefinitionId = source?.Definition?.SourceDefinitionId ?? Guid.Empty;
        sourceDto.SourceInstanceId = source?.Instance?.SourceInstanceId ?? Guid.Empty;

        return sourceDto;
    }

    /// <inheritdoc />
    public ISourceSchedule FromDto(SourceScheduleDto dto)
    {
        // Start and end times in the DTO are not used inbound; only the buffer, duration and
        // schedule id reach the factory.
        var definition = sourceDefinitionRepositoryFunc().GetSourceDefinitionById(dto.SourceDefinitionId);

        // An unknown definition id returns null rather than throwing, and the list translations
        // keep that null as an element.
        if (definition == null)
        {
            return null;
        }

        return this.scheduleFactory.Create(
            definition,
            dto.Buffer,
            dto.Duration,
            dto.SourceScheduleId);
    }

    /// <inheritdoc />
    public List<ISourceSchedule> Translate(IEnumerable<SourceScheduleDto> dtos)
    {
        var sources = new List<ISourceSchedule>();

        // The input is materialised first, and the output keeps input order and count, including
        // nulls for unknown definitions.
        dtos.ToList()
            .ForEach(x => sources.Add(this.FromDto(x)));

        return sources;
    }

    /// <inheritdoc />
    public List<SourceScheduleDto> ToDtos(IEnumerable<ISourceSchedule> sources)
    {
        // Null elements are allowed here, because ToDto maps them to zeroed DTOs.
        return sources.Select(x => this.ToDto(x)).ToList();
    }

    /// <inheritdoc />
    public List<ISourceSchedule> FromDtos(IEnumerable<SourceScheduleDto> sources)
    {
        return sources.Select(x => this.FromDto(x)).ToList();
    }
}
