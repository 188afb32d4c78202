/*
 * Identifies, by Guid, the template to set on the wall.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class SetWallTemplateRequest
    {
        [Required]
        public Guid TemplateId { get; set; }
    }
}
