/*
 * Declares a tab document for a remote connection to one source definition, whose
 * RemoteConnectionClosed event reuses TemplateEditorClosedEventArgs; Initialise takes the source
 * definition and the wall.
 */
using Client.Controls;
using Client.Domain.Sources.Interfaces;
using Client.Shell.Models;
using Client.WallController;
using System;

namespace Client.Shell.ViewModels.RemoteConnection
{
    public interface IRemoteConnectionTabViewModel : ITabDocument
    {
        event EventHandler<TemplateEditorClosedEventArgs> RemoteConnectionClosed;

        Guid SourceDefinitionId { get; }
        IWall TabOpenedByWall { get; set; }

        void Initialise(ISourceDefinition sourceDefinition, IWall wall);
    }
}
