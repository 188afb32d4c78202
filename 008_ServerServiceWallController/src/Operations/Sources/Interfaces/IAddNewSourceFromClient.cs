/*
 * Declares two lookups that return provider strings, filtered by support for adding or for global
 * media folders, and a synchronous add that takes an ISourceInitialiser.
 */
using Server.Domain.Models.Sources;
using System.Collections.Generic;

namespace Server.Service.WallController.Operations.Sources.Interfaces
{
    public interface IAddNewSourceFromClient
    {
        List<string> GetProvidersWhichSupportAdding();
        List<string> GetProvidersWhichSupportGlobalMediaFolders();

        void AddNewSource(ISourceInitialiser sourceInitialiser);
    }
}
