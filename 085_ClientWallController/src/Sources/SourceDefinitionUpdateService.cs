/*
 * Applies a server-sent source definition DTO to the matching source already held by the wall
 * model. The shared fields and tags are updated first. Only when that succeeds does one
 * type-specific updater run, chosen by the definition type. A crop updater then runs whenever the
 * DTO has crop data. Initialise must supply the wall before updates take effect. Until then every
 * lookup finds nothing and the update stops early. Tag changes go through the UI-thread service,
 * and some updaters raise ApplicationStateChanged or refresh command state.
 */
using System.Linq;
using System.Threading.Tasks;
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.Domain.Sources.Interfaces;
using Client.ServiceReference.Translators;
using Client.ServiceReference.WebAPI.WallServer;
using Core.Infrastructure.Internals;
using System;
using System.Windows.Input;

namespace Client.WallController.Sources;

public class SourceDefinitionUpdateService : ISourceDefinitionUpdateService
{
    /// <summary>
    /// Raised only when an application source's IsOpen value actually flips, not on every update.
    /// </summary>
    public event EventHandler? ApplicationStateChanged;

    private readonly ITagDtoTranslator tagDtoTranslator;
    private readonly IWpfUiThreadService wpfUiThreadService;

    /// <summary>
    /// Stays null until Initialise is called. While it is null, the null-conditional lookups below
    /// yield no source and nothing is changed.
    /// </summary>
    private IWall? wall;

    public SourceDefinitionUpdateService(ITagDtoTranslator tagDtoTranslator, IWpfUiThreadService wpfUiThreadService)
    {
        this.tagDtoTranslator = tagDtoTranslator;
        this.wpfUiThreadService = wpfUiThreadService;
    }

    public void Initialise(IWall wall)
    {
        this.wall = wall;
    }

    /// <summary>
    /// If no source with the DTO's id exists, the method breaks into an attached debugger and
    /// returns without running the type-specific updaters. A type that no case matches still gets
    /// its base fields and any crop update.
    /// </summary>
    public async Task UpdateSourceDefinitionFromDtoAsync(SourceDefinitionDto updatedSourceDefinitionDto)
    {
        if (!await UpdateBaseSourceDefinition(updatedSourceDefinitionDto))
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                System.Diagnostics.Debugger.Break();
            }
            return;
        }

        switch (updatedSourceDefinitionDto.SourceDefinitionType)
        {
            case SourceDefinitionType.ApplicationSourceDefinition:
                UpdateApplicationSourceDefinition(updatedSourceDefinitionDto);
                break;
            case SourceDefinitionType.QuantSourceDefinition:
                UpdateQuantSourceDefinition(updatedSourceDefinitionDto);
                break;
            case SourceDefinitionType.RgbSourceDefinition:
                UpdateRgbSourceDefinition(updatedSourceDefinitionDto);
                break;
            case SourceDefinitionType.RemoteConnectionSourceDefinition:
                UpdateVncSourceDefinition(updatedSourceDefinitionDto);
                break;
        }

        // Checked separately from the switch, so crop data is applied whatever the definition type
        // is.
        if (updatedSourceDefinitionDto.CropSourceDefinition != null)
        {
            UpdateCropSourceDefinition(updatedSourceDefinitionDto);
        }
    }

    /// <summary>
    /// Returns false only when the wall or its source list is missing, or no source has the id. In
    /// every other case the base fields are overwritten and the method returns true.
    /// </summary>
    private async Task<bool> UpdateBaseSourceDefinition(SourceDefinitionDto sourceDefinitionDto)
    {
        var existingSource = wall?.Sources?.FirstOrDefault(src => src.SourceDefinitionId == sourceDefinitionDto.SourceDefinitionId);
        if (existingSource == null)
        {
            return false;
        }

        existingSource.Name = sourceDefinitionDto.Name;
        existingSource.Identity = sourceDefinitionDto.Identity;
        existingSource.Lifetime = sourceDefinitionDto.SourceDefinitionLifetime;

        var updateTags = sourceDefinitionDto.Tags.Select(t => tagDtoTranslator.TranslateTagDtoToTag(t)).ToList();
        // This sequence is evaluated lazily while the loop adds tags. A tag that appears twice in
        // the DTO is added once, because Contains sees the first copy. Example: existing {A, B}
        // with update {B, C} adds C.
        var tagsToAdd = updateTags.Where(u => !existingSource.Tags.Contains(u));
        foreach (var tag in tagsToAdd)
        {
            // Each addition is its own awaited UI-thread call, so the tag collection is changed on
            // the UI thread.
            await wpfUiThreadService.RunOnUiThreadBlockingClientAsync(() =>
            {
                existingSource.Tags.Add(tag);
            });
        }

        // ToList takes a snapshot before removal, because removing from Tags while enumerating it
        // would fail. In the example, A is removed and the result is {B, C}.
        var tagsToRemove = existingSource.Tags.Where(t => !updateTags.Contains(t)).ToList();
        await wpfUiThreadService.RunOnUiThreadBlockingClientAsync(() =>
        {
            foreach (var tag in tagsToRemove)
            {
                existingSource.Tags.Remove(tag);
            }
        });

        ITag? locationTag = null;
        if (sourceDefinitionDto.LocationTag != null)
        {
            locationTag = tagDtoTranslator.TranslateTagDtoToTag(sourceDefinitionDto.LocationTag, true);
        }

        // The location tag is assigned when the current one is null or not equal to the new one.
        // This includes clearing it when the DTO has no location tag.
        if (!(existingSource.LocationTag?.Equals(locationTag) ?? false))
        {
            existingSource.LocationTag = locationTag;
        }

        return true;
    }

    /// <summary>
    /// Only updates IsOpen. The value is written every time, but the event fires only when it
    /// differs from the old one.
    /// </summary>
    private void UpdateApplicationSourceDefinition(SourceDefinitionDto request)
    {
        var existingSource = wall?.Sources?.OfType<IApplicationSourceDefinition>()
            .FirstOrDefault(s => s.SourceDefinitionId == request.SourceDefinitionId);
        if (existingSource == null)
        {
            return;
        }

        var isOpenChanged = existingSource.IsOpen != request.ApplicationSourceDefinition.IsOpen;
        existingSource.IsOpen = request.ApplicationSourceDefinition.IsOpen;
        if (isOpenChanged)
        {
            ApplicationStateChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    private void UpdateQuantSourceDefinition(SourceDefinitionDto request)
    {
        var existingSource = wall?.Sources?.OfType<IQuantSourceDefinition>()
            .FirstOrDefault(s => s.SourceDefinitionId == request.SourceDefinitionId);
        if (existingSource == null)
        {
            return;
        }

        existingSource.IsPinned = request.QuantSourceDefinition.IsPinned;
        existingSource.WindowIconBase64 = request.QuantSourceDefinition.WindowIconBase64;
        existingSource.WindowTitle = request.QuantSourceDefinition.WindowTitle;
    }

    /// <summary>
    /// Connection info is replaced only when the address or port differs. Convert.ToUInt16 throws
    /// an OverflowException for a port outside 0 to 65535.
    /// </summary>
    private void UpdateRgbSourceDefinition(SourceDefinitionDto request)
    {
        var existingSource = wall?.Sources?.OfType<IRgbSourceDefinition>()
            .FirstOrDefault(s => s.SourceDefinitionId == request.SourceDefinitionId);
        if (existingSource == null)
        {
            return;
        }

        if (request.RemoteConnectionInfo is not null)
        {
            var connectionAddress = request.RemoteConnectionInfo.RemoteConnectionAddress;
            var connectionPort = request.RemoteConnectionInfo.RemoteConnectionPort;
            if (existingSource.RemoteConnectionAddress != connectionAddress ||
                existingSource.RemoteConnectionPort != connectionPort)
            {
                existingSource.RemoteConnectionAddress = connectionAddress;
                existingSource.RemoteConnectionPort = Convert.ToUInt16(connectionPort);
            }
        }
        else if (!string.IsNullOrEmpty(existingSource.RemoteConnectionAddress))
        {
            existingSource.RemoteConnectionAddress = null;
            existingSource.RemoteConnectionPort = 0;
        }

        // When the current StreamUri is null, the comparison yields null rather than true, so the
        // new URI is assigned.
        if (existingSource.StreamUri?.Equals(request.RgbSourceDefinition.StreamUri) != true)
        {
            existingSource.StreamUri = request.RgbSourceDefinition.StreamUri;
        }

        if (existingSource.IsStreaming != request.RgbSourceDefinition.IsStreaming)
        {
            existingSource.IsStreaming = request.RgbSourceDefinition.IsStreaming;
            // Asks WPF to re-query CanExecute on the UI thread, so commands that depend on
            // streaming state update.
            wpfUiThreadService.RunOnUiThread(CommandManager.InvalidateRequerySuggested);
        }

        // An unchanged IsActive returns here, so the crop refresh below only runs after the active
        // state changes.
        if (existingSource.IsActive == request.RgbSourceDefinition.IsActive)
        {
            return;
        }

        existingSource.SetIsActive(request.RgbSourceDefinition.IsActive);
        // Finds every crop source whose parent is this RGB source, so that each one can recompute
        // its own active state from the parent.
        var allCropSources = wall?.Sources?.OfType<ICropSourceDefinition>().Where(s => s.ParentSource.SourceDefinitionId == request.SourceDefinitionId);
        if (allCropSources is null)
        {
            return;
        }

        foreach (var cropSourceDefinition in allCropSources)
        {
            cropSourceDefinition.RefreshActiveState();
        }
    }

    /// <summary>
    /// Unlike the RGB path, a DTO without connection info leaves the existing address and port
    /// untouched.
    /// </summary>
    private void UpdateVncSourceDefinition(SourceDefinitionDto request)
    {
        var existingSource = wall?.Sources?.OfType<IVncSourceDefinition>()
            .FirstOrDefault(s => s.SourceDefinitionId == request.SourceDefinitionId);
        if (existingSource == null)
        {
            return;
        }

        if (request.RemoteConnectionInfo != null)
        {
            var connectionAddress = request.RemoteConnectionInfo.RemoteConnectionAddress;
            var connectionPort = request.RemoteConnectionInfo.RemoteConnectionPort;
            if (existingSource.RemoteConnectionAddress != connectionAddress ||
                existingSource.RemoteConnectionPort != connectionPort)
            {
                existingSource.RemoteConnectionAddress = connectionAddress;
                existingSource.RemoteConnectionPort = Convert.ToUInt16(connectionPort);
            }
        }
    }

    /// <summary>
    /// Copies the DTO's crop rectangle and original size into new System.Drawing values, field by
    /// field.
    /// </summary>
    private void UpdateCropSourceDefinition(SourceDefinitionDto request)
    {
        var existingSource = wall?.Sources?.OfType<ICropSourceDefinition>()
            .FirstOrDefault(s => s.SourceDefinitionId == request.SourceDefinitionId);
        if (existingSource == null)
        {
            return;
        }

        existingSource.CropRectangle = new System.Drawing.Rectangle(
            request.CropSourceDefinition.CropRectangle.X,
            request.CropSourceDefinition.CropRectangle.Y,
            request.CropSourceDefinition.CropRectangle.Width,
            request.CropSourceDefinition.CropRectangle.Height);

        existingSource.OriginalSourceSize = new System.Drawing.Size(
            request.CropSourceDefinition.OriginalSourceSize.Width,
            request.CropSourceDefinition.OriginalSourceSize.Height);
    }
}
