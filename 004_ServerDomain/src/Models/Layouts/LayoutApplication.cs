/*
 * Serializable record of a layout application: id, file path and arguments.
 */
namespace Server.Domain.Models.Layouts
{
    using System;

    [Serializable]

    public class LayoutApplication
    {
        public Guid ApplicationId { get; set; }

        public string Filepath { get; set; }

        public string Arguments { get; set; }
    }
}
