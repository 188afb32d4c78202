/*
 * Batches crop source definition requests. The attributes require a non-null list holding at least
 * one entry.
 */
using Core.Utility.Attributes;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class AddMultipleNewCropSourceDefinitionsRequest
    {
        [Required]
        [MinimumElements(1)]
        public List<AddNewCropSourceDefinitionRequest> AddNewCropSourceDefinitionRequests { get; set; }
    }
}
