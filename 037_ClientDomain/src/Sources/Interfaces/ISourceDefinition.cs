/*
 * Declares the shared contract for every source definition. It holds an identity, type, capability
 * flags, lifetime, tags and media location. Change notification comes through
 * INotifyPropertyChanged. The RGB and VNC interfaces extend it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Client.Domain.Enums;
using Client.Domain.Models;

namespace Client.Domain.Sources.Interfaces
{
    public interface ISourceDefinition : INotifyPropertyChanged
    {
        Guid SourceDefinitionId { get; }

        string Name { get; set; }

        SourceDefinitionType SourceDefinitionType { get; }

        /// <summary>
        /// Get-only here, so no setter is offered; IRgbSourceDefinition adds SetIsActive.
        /// </summary>
        bool IsActive { get; }

        bool IsDeletable { get; }

        bool IsCrop { get; }

        bool IsCroppable { get; }

        bool SupportsOsd { get; set; }

        bool SupportsColouredBorders { get; set; }

        bool CanBuffer { get; }

        bool IsRemoteConnectionSupported { get; }

        bool IsRemoteConnectionConfigured { get; }

        SourceDefinitionLifetime Lifetime { get; set; }

        /// <summary>
        /// The collection reference itself is settable, not just its contents.
        /// </summary>
        ObservableCollection<ITag> Tags { get; set; }

        ITag LocationTag { get; set; }

        /// <summary>
        /// Get-only and a plain List, unlike the settable Tags and LocationTag.
        /// </summary>
        List<ITag> TagsIncludingLocationTag { get; }

        MediaLocation SourceMediaLocation { get; }

        ISourceDefinition ParentSource { get; }

        string Identity { get; set; }
    }
}
