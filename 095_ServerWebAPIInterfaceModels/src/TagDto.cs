/*
 * A tag identified only by its name text, with no id.
 */
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models
{
    public class TagDto
    {
        public string Name { get; set; }
    }
}
