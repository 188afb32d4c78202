/*
 * Describes a source definition by its identity, parent id, type, lifetime, capability flags,
 * location tag and tags. It also holds an optional nested block for application, crop, Quant,
 * remote connection, Rgb and Sqx sources.
 */
using System;
using System.Collections.Generic;
using Server.WebAPI.Interface.Models.Enums;

namespace Server.WebAPI.Interface.Models
{
    public class SourceDefinitionDto
    {
        public Guid SourceDefinitionId { get; set; }
        /// <summary>
        /// This is a plain Guid, not a nullable one, so every definition carries some value here.
        /// </summary>
        public Guid ParentSourceDefinitionId { get; set; }
        public string Name { get; set; }
        public string Identity { get; set; }
        public SourceDefinitionType SourceDefinitionType { get; set; }
        public bool IsGlobal { get; set; }
        public bool IsDeletable { get; set; }
        public bool IsCroppable { get; set; }
        public SourceDefinitionLifetime SourceDefinitionLifetime { get; set; }
        public bool SupportsOsd { get; set; }
        public bool SupportsColouredBorders { get; set; }
        public bool CanBuffer { get; set; }
        public SourceDefinitionLifetime Lifetime { get; set; }
        public TagDto LocationTag { get; set; }
        public List<TagDto> Tags { get; set; }

        /// <summary>
        /// The six nested blocks are separate nullable references, and nothing here ties them to
        /// SourceDefinitionType, so consumers must null-check the one they read.
        /// </summary>
        public ApplicationSourceDefinitionDto ApplicationSourceDefinition { get; set; }
        public CropSourceDefinitionDto CropSourceDefinition { get; set; }
        public QuantSourceDefinitionDto QuantSourceDefinition { get; set; }
        public RemoteConnectionInfoDto RemoteConnectionInfo { get; set; }
        public RgbSourceDefinitionDto RgbSourceDefinition { get; set; }
        public SqxSourceDefinitionDto SqxSourceDefinition { get; set; }
    }
}
