/*
 * Declares one asynchronous call that applies a template, given by Guid, to a display region and
 * window id string.
 */
using System;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Windows
{
    public interface IWindowTemplateUpdateService
    {
        Task ApplyTemplateAsync(Guid templateId, Guid displayRegionId, string windowId);
    }
}
