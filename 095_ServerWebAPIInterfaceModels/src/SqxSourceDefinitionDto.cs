/*
 * Holds the on-demand URI of an Sqx source.
 */
namespace Server.WebAPI.Interface.Models
{
    public class SqxSourceDefinitionDto
    {
        public string OnDemandUri { get; set; }
    }
}
