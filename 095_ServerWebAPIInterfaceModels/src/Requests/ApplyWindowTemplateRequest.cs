/*
 * Identifies, by Guid, a template and the region to apply it to.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class ApplyWindowTemplateRequest
    {
        [Required]
        public Guid TemplateId { get; set; }
        [Required]
        public Guid RegionId { get; set; }
    }
}
