/*
 * Serializable source entry in a layout region: definition id, provider, name and identity,
 * carousel duration and buffer as strings, three property lists, and crop settings that start as a
 * new uncropped instance.
 */
namespace Server.Domain.Models.Layouts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class LayoutSource
    {
        public Guid SourceDefinitionId;

        public string ProviderName;

        public string Name;

        public string Identity;

        public string Duration;

        public string Buffer;

        public List<LayoutProperty> DefinitionProperties;

        public List<LayoutProperty> DefaultProperties;

        public List<LayoutProperty> InstanceProperties;

        public LayoutSourceCrop Crop = new LayoutSourceCrop();
    }
}
