/*
 * Carries a local layout's XML, name, optional file path and wall instance id; Xml and LayoutName
 * are marked Required for DataAnnotations validation.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models
{
    public class LocalLayoutDto
    {
        public LocalLayoutDto()
        {
            ClientWallInstanceId = System.Guid.Empty;
        }

        [Required]
        public string Xml { get; set; }

        [Required]
        public string LayoutName { get; set; }

        public string Filepath { get; set; }

        public Guid ClientWallInstanceId { get; set; }
    }
}
