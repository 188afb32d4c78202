/*
 * Declares an async initialise step plus async add, delete and update calls, each taking only a
 * template Guid.
 */
using System;
using System.Threading.Tasks;

namespace DesktopServer.Core.Interface.Services
{
    public interface IGlobalTemplateService
    {
        Task InitialiseAsync();
        Task AddTemplateByIdAsync(Guid templateId);
        Task DeleteTemplateByIdAsync(Guid templateId);
        Task UpdateTemplateByIdAsync(Guid templateId);
    }
}
