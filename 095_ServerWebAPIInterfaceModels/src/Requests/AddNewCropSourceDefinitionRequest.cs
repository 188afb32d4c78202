/*
 * Describes a new crop source by its name, crop rectangle, parent source definition Guid and
 * parent source size. All four fields are marked Required.
 */
using Server.WebAPI.Interface.Models.Primitives;
using System;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class AddNewCropSourceDefinitionRequest
    {
        [Required]
        public string SourceDefinitionName { get; set; }
        [Required]
        public RectangleDto CropArea { get; set; }
        [Required]
        public Guid ParentSourceDefinitionId { get; set; }
        [Required]
        public SizeDto ParentSourceSize { get; set; }
    }
}
