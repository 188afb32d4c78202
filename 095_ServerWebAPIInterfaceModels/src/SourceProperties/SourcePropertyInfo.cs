/*
 * Base class shared by the typed source property classes, holding their common ids, icon,
 * provider, property type and access flags.
 */
using System;
using Server.WebAPI.Interface.Models.Enums;

namespace Server.WebAPI.Interface.Models.SourceProperties
{
    public class SourcePropertyInfo
    {
        public SourcePropertyInfo()
        {
        }

        public Guid SourceDefinitionId { get; set; }

        public Guid SourceInstanceId { get; set; }

        public SourcePropertyIcon Icon { get; set; }

        public string ProviderName { get; set; }

        public SourcePropertyType SourcePropertyType { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsCopyableReadOnly { get; set; }

        public bool IsResetSupported { get; set; }

        public bool IsSourceDefault { get; set; }

        public bool IsSourceDefaultSet { get; set; }

        /// <summary>
        /// Defaults to true, while every other flag here starts false, so a new property is shown
        /// unless it is turned off.
        /// </summary>
        public bool DisplayInWcClient { get; set; } = true;
    }
}
