using System;
using System.Threading.Tasks;
using Server.Domain.Models.Templates;

namespace Server.Core.Interface.Services
{
    /// <summary>
    /// Service that handles collecting and distributing the wall templates.
    /// </summary>
    public interface IWallTemplateService
    {
        /// <summary>
        /// Initialise service
        /// </summary>
        void Initialise();

        /// <summary>
        /// Adds template to Fusion manager and all walls
        /// </summary>
        /// <param name="addedTemplate">Template to add</param>
        /// <returns>Awaitable task</returns>
        Task AddTemplateAsync(Template addedTemplate);

        /// <summary>
        /// Make the Server aware a template has been added into the Fusion Manager by another wall.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <returns>An awaitable task.</returns> 
        Task TemplateAddedByAnotherWallAsync(Guid templateId);

        /// <summary>
        /// Delete Template
        /// </summary>
        /// <param name="deletedTemplate">Template to delete</param>
        /// <returns>Awaitable task</returns>
        Task DeleteTemplateAsync(Template deletedTemplate);

        /// <summary>
        /// Delete template by name
        /// </summary>
        Task DeleteTemplateByNameAsync(string templateName);

        /// <summary>
        /// Make the Server aware a template has been deleted into the Fusion Manager by another wall.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <returns>An awaitable task.</returns>
        Task TemplateDeletedByAnotherWallAsync(Guid templateId);

        /// <summary>
        /// Update Template
        /// </summary>
        /// <param name="updatedTemplate">Template to update</param>
        /// <returns>Awaitable task</returns>
        Task UpdateTemplateAsync(Template updatedTemplate);

        /// <summary>
        /// Make the Server aware a template has been updated into the Fusion Manager by another wall.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <returns>An awaitable task.</returns>
        Task TemplateUpdatedByAnotherWallAsync(Guid templateId);
    }

    /// <summary>
    /// Interface that provides the ability to update the wall templates on each and every wall
    /// </summary>
    [Obsolete]
    public interface IWallTemplateUpdateService
    {
        /// <summary>
        /// Update the wall templates on each wall in the wall 
        /// </summary>
        /// <param name="originatingWall">The wall that made the request</param>
        Task UpdatesWallTemplates(Guid originatingWall);
    }
}
