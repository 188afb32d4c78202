using System;

namespace Server.Core.Services
{
    public interface ICommandLineArgumentProcessor
    {
        Guid WallId { get; }

        void ProcessCommandLineArguments(string[] args);
    }
}
