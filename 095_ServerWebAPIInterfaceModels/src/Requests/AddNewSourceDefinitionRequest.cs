/*
 * Requests a new source definition with a name, a global flag and a source type. It also carries
 * one detail object for each kind of source (application, remote connection, stream or web), plus
 * tags, a location and a delete-on-last-window-close flag.
 */
using Server.WebAPI.Interface.Models.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class AddNewSourceDefinitionRequest
    {
        [Required]
        public string SourceDefinitionName { get; set; }

        /// <summary>
        /// Required never fails on a bool, since a bool cannot be null; an omitted value reads as
        /// false.
        /// </summary>
        [Required]
        public bool IsGlobal { get; set; }

        [Required]
        public NewSourceType NewSourceType { get; set; }

        public NewApplicationSourceDetailsDto NewApplicationSourceDetails { get; set; }

        public NewRemoteConnectionSourceDetailsDto NewRemoteConnectionSourceDetails { get; set; }

        public NewStreamSourceDetailsDto NewStreamSourceDetails { get; set; }

        public NewWebSourceDetailsDto NewWebSourceDetails { get; set; }

        public IEnumerable<string> Tags { get; set; }

        public string Location { get; set; }

        public bool DeleteOnLastWindowClose { get; set; }
    }
}
