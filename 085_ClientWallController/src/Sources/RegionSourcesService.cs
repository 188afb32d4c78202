/*
 * Builds request objects for the wall server's region-source calls and passes each one through the
 * given service proxy. Each of the three methods checks its arguments for null, puts the source
 * data together with the target window handle and template cell id, and awaits one proxy call. The
 * methods differ only in the shape of their source payload: a plain id list, one open-parameter
 * object per id, or fully translated schedules. The only state is the injected schedule
 * translator, which only the update path uses.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.Domain.Models;
using Client.ServiceReference;
using Client.ServiceReference.Translators;
using Client.ServiceReference.WebAPI.WallServer;
using Core.Utility;

namespace Client.WallController.Sources;

public class RegionSourcesService : IRegionSourcesService
{
    private readonly ISourceScheduleDtoTranslator sourceScheduleDtoTranslator;

    public RegionSourcesService(ISourceScheduleDtoTranslator sourceScheduleDtoTranslator)
    {
        this.sourceScheduleDtoTranslator = sourceScheduleDtoTranslator;
    }

    /// <summary>
    /// Sends the definition ids as they are. An empty list passes the guards and is still sent,
    /// because only null is rejected.
    /// </summary>
    public async Task AddRegionSourcesAsync(IServiceProxy service, List<Guid> definitionIds, string targetWindow, string targetCell)
    {
        ValueGuard.ThrowIfNull(service, nameof(service));
        ValueGuard.ThrowIfNull(definitionIds, nameof(definitionIds));
        ValueGuard.ThrowIfNull(targetCell, nameof(targetCell));
        ValueGuard.ThrowIfNull(targetWindow, nameof(targetWindow));

        var request = new NewRegionSourcesRequest
        {
            SourceIds = definitionIds,
            TemplateCellId = targetCell,
            WindowHandle = targetWindow
        };

        await service.AddRegionSourcesAsync(request);
    }

    /// <summary>
    /// Wraps each id in its own SourceOpenParamsDto with only SourceId set. Order and duplicates
    /// are kept, so ids [a, b, a] become three DTOs in that order.
    /// </summary>
    public async Task SwitchRegionSourcesAsync(IServiceProxy service, List<Guid> definitionIds, string targetWindow, string targetCell)
    {
        ValueGuard.ThrowIfNull(service, nameof(service));
        ValueGuard.ThrowIfNull(definitionIds, nameof(definitionIds));
        ValueGuard.ThrowIfNull(targetCell, nameof(targetCell));
        ValueGuard.ThrowIfNull(targetWindow, nameof(targetWindow));

        var sourceScheduloDtos = new List<SourceOpenParamsDto>();
        foreach (Guid definitionId in definitionIds)
        {
            sourceScheduloDtos.Add(new SourceOpenParamsDto { SourceId = definitionId });
        }

        var request = new NewRegionSourcesRequestV2
        {
            Sources = sourceScheduloDtos,
            TemplateCellId = targetCell,
            WindowHandle = targetWindow
        };

        await service.SwitchRegionSourcesAsync(request);
    }

    /// <summary>
    /// Unlike the other two methods, this one converts full schedule objects through the injected
    /// translator and carries the caller's skip flag in the request.
    /// </summary>
    public async Task UpdateRegionSourcesAsync(IServiceProxy service, List<ISourceSchedule> sources, string targetWindow, string targetCell, bool skipVisionNoSignalCarousel)
    {
        ValueGuard.ThrowIfNull(service, nameof(service));
        ValueGuard.ThrowIfNull(sources, nameof(sources));
        ValueGuard.ThrowIfNull(targetCell, nameof(targetCell));
        ValueGuard.ThrowIfNull(targetWindow, nameof(targetWindow));

        var request = new UpdateRegionSourcesRequest
        {
            Sources = sourceScheduleDtoTranslator.ToDtos(sources),
            SkipVisionNoSignalCarousel = skipVisionNoSignalCarousel,
            TemplateCellId = targetCell,
            WindowHandle = targetWindow
        };
        await service.UpdateRegionSourcesAsync(request);
    }
}
