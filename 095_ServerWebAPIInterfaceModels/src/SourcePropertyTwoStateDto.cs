/*
 * Two-state property value with its default and text descriptions for the left and right sides.
 */
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models
{
    public class SourcePropertyTwoStateDto
    {
        public bool Value { get; set; }

        public bool DefaultValue { get; set; }

        public string LeftDescription { get; set; }

        public string RightDescription { get; set; }
    }
}
