/*
 * Exposes versioned HTTP endpoints for adding, listing, deleting, checking and updating stored
 * templates. The add, delete and update actions each call the template authorisation service
 * before touching storage. DTOs are converted to domain templates by the translator and persisted
 * through the read-write operation. A TemplateNotFoundException raised by storage is rethrown as
 * an InvalidRequestException with a NotFound status. Listing reads every template, filters them
 * for the current user principal name, and translates each one back to a DTO.
 */
using Microsoft.AspNetCore.Mvc;
using Server.Domain.Models.Templates;
using Server.Service.WallController.Services;
using Server.WebAPI.Authorisation;
using Server.WebAPI.Exceptions;
using Server.WebAPI.Interface.Models;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.Requests;
using Server.WebAPI.Translators;
using SecurityInfrastructure;
using Shared.Templates.Exceptions;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using NSwag.Annotations;

namespace Server.WebAPI.Controllers
{
    /// <summary>
    /// With the controller token, actions resolve under api/v1/Templates, for example POST
    /// api/v1/Templates/add.
    /// </summary>
    [ApiVersion("1")]
    [Route("api/v{version:apiVersion}/[controller]")]
    [ApiController]
    public class TemplatesController : ControllerBase
    {
        /// <summary>
        /// Guards the add, delete and update actions; it also filters the list returned by
        /// GetTemplates.
        /// </summary>
        private readonly ITemplateAuthorisationService templateAuthorisationService;

        private readonly ITemplateTranslator templateTranslator;
        /// <summary>
        /// Holds all storage access: existence checks, reads, saves, updates and deletes.
        /// </summary>
        private readonly ITemplateReadWriteOperation templateReadWriteOperation;

        /// <summary>
        /// Supplies the principal name that GetTemplates passes to the security filter.
        /// </summary>
        private readonly IUserPrincipalProxy userPrincipalProxy;

        public TemplatesController(ITemplateAuthorisationService templateAuthorisationService,
            ITemplateTranslator templateTranslator, ITemplateReadWriteOperation templateReadWriteOperation, IUserPrincipalProxy userPrincipalProxy)
        {
            this.templateAuthorisationService = templateAuthorisationService;
            this.templateTranslator = templateTranslator;
            this.templateReadWriteOperation = templateReadWriteOperation;
            this.userPrincipalProxy = userPrincipalProxy;
        }

        /// <summary>
        /// Creates a new template
        /// </summary>
        /// <param name="request">The request to be made, includes the template name</param>
        /// <returns>
        /// No response
        /// </returns>
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Template already exist")]
        [HttpPost("add")]
        public async Task AddNewTemplateAsync([FromBody]AddNewTemplateRequest request)
        {
            // Takes no template name, unlike the delete and update checks, and runs before any
            // storage access.
            templateAuthorisationService.AuthoriseAddTemplate();

            // A duplicate name is rejected up front with reason TemplateAlreadyExist and status
            // 404, not 409.
            if (templateReadWriteOperation.DoesTemplateFileExist(request.Template.Name))
            {
                throw new InvalidRequestException(InvalidRequestReason.TemplateAlreadyExist, HttpStatusCode.NotFound, "A template with the name " + request.Template.Name + " already exist");
            }

            // Storage reporting TemplateNotFoundException on save is reported to the caller as the
            // same already-exists error.
            try
            {
                // Translation sits inside the try, so a TemplateNotFoundException from the
                // translator is mapped the same way.
                var template = templateTranslator.TranslateTemplateDtoToTemplate(request.Template);
                await templateReadWriteOperation.SaveTemplateAsync(template);
            }
            catch (TemplateNotFoundException)
            {
                throw new InvalidRequestException(InvalidRequestReason.TemplateAlreadyExist, HttpStatusCode.NotFound, "A template with the name " + request.Template.Name + " already exist");
            }
           
        }

        /// <summary>
        /// Gets all existing templates
        /// </summary>
        /// <returns>
        /// List of templates
        /// </returns>
        [HttpGet]
        public ActionResult<List<TemplateDto>> GetTemplates()
        {
            var allTemplates = templateReadWriteOperation.ReadTemplates();
            // Only templates returned by the filter for this principal are translated and sent
            // back.
            var filtered = templateAuthorisationService.ApplyTemplatesSecurityFilter(userPrincipalProxy.GetCurrentUserPrincipalName(), allTemplates);
            // ToList materialises the result so translation runs before the response is
            // serialised.
            return filtered.Select(t => templateTranslator.TranslateTemplateToTemplateDto(t)).ToList();
        }

        /// <summary>
        /// Delete a template
        /// </summary>
        /// <param name="request">The request to be made, includes the template name of the template delete</param>
        /// <returns>
        /// No response
        /// </returns>
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Template does not exist")]
        [HttpPost("delete")]
        public async Task DeleteTemplateAsync([FromBody]DeleteTemplateRequest request)
        {
            // Authorisation is checked against the requested name before the delete is attempted.
            templateAuthorisationService.AuthoriseDeleteTemplate(request.TemplateName);

            try
            {
                // Deleting a name that is not stored surfaces as TemplateNotFoundException, which
                // becomes a 404 below.
                await templateReadWriteOperation.DeleteTemplateByNameAsync(request.TemplateName);
            }
            catch (TemplateNotFoundException)
            {
                throw new InvalidRequestException(InvalidRequestReason.TemplateDoesNotExist, HttpStatusCode.NotFound, "A template with the name " + request.TemplateName + " does not exist");
            }
        }

        /// <summary>
        /// Ask is a template exist
        /// </summary>
        /// <param name="templateName">The name of the template test for existing</param>
        /// <returns>
        /// True if the template exist, false otherwise
        /// </returns>
        [HttpGet("exists")]
        public ActionResult<bool> TemplateExists([Required]string templateName)
        {
            // No authorisation call is made here; [Required] lets ApiController model validation
            // answer 400 when templateName is missing.
            return templateReadWriteOperation.DoesTemplateFileExist(templateName);
        }

        /// <summary>
        /// Update a template, the template being updated is identified by the Template Name
        /// </summary>
        /// <param name="request">The request to be sent to the server</param>
        /// <returns>
        /// No response
        /// </returns>
        [SwaggerResponse(HttpStatusCode.NotFound, typeof(ProblemDetails), Description = "Template does not exist")]
        [HttpPost("update")]
        public async Task UpdateTemplateAsync([FromBody] UpdateTemplateRequest request)
        {
            // Authorisation uses the template name, while a failed update is reported by template
            // Id.
            templateAuthorisationService.AuthoriseUpdateTemplate(request.Template.Name);

            // Translation is outside the try, so any exception from the translator propagates
            // unmapped.
            var template = templateTranslator.TranslateTemplateDtoToTemplate(request.Template);
            try
            {
                await templateReadWriteOperation.UpdateTemplateAsync(template);
            }
            catch (TemplateNotFoundException)
            {
                // TemplateNotFoundException from the update becomes reason TemplateDoesNotExist
                // with status 404, naming the request's Id.
                throw new InvalidRequestException(InvalidRequestReason.TemplateDoesNotExist, HttpStatusCode.NotFound, $"A template with ID {request.Template.Id} does not exist");
            }
        }
    }
}
