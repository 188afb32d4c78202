/*
 * Flat wire form of one source property: shared ids, icon, property type and access flags, a
 * Required ValueType, and then a slot for each value kind. Simple kinds (bool, string, size and
 * rectangle) keep their value and default as top-level pairs, while richer kinds sit in nested
 * DTOs.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.Primitives;
using Server.WebAPI.Interface.Models.SourceProperties;
using Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions;

namespace Server.WebAPI.Interface.Models
{
    public class SourcePropertyDto
    {
        #region Attributes

        // Provider properties
        public Guid SourceDefinitionId { get; set; }
        public Guid SourceInstanceId { get; set; }
        public SourcePropertyIcon Icon { get; set; }
        public SourcePropertyType PropertyType { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsCopyableReadOnly { get; set; }
        public bool IsResetSupported { get; set; }

        [Required]
        public SourcePropertyValueType ValueType { get; set; }


        // Values
        public bool ValueBool { get; set; }
        /// <summary>
        /// The slots are independent properties, and any slot that is not filled stays null or
        /// false.
        /// </summary>
        public string ValueString { get; set; }
        public SizeDto ValueSize { get; set; }
        public RectangleDto ValueRectangle { get; set; }
        public bool DefaultValueBool { get; set; }
        public string DefaultValueString { get; set; }
        public SizeDto DefaultValueSize { get; set; }
        public RectangleDto DefaultValueRectangle { get; set; }
        /// <summary>
        /// These nested DTOs parallel the typed SourcePropertyInfo subclasses.
        /// SourcePropertyIntDto, for one, has Value, DefaultValue, Min, Max and Units, where
        /// SourcePropertyIntInfo has PropertyValue in place of Value.
        /// </summary>
        public SourcePropertyCroppingDto ValueCropping { get; set; }
        public SourcePropertyEnumDto ValueEnum { get; set; }
        public SourcePropertyIconDto ValueIcon { get; set; }
        public SourcePropertyRangeDto ValueRange { get; set; }
        public SourcePropertyTwoStateDto ValueTwoState { get; set; }
        public SourcePropertyAuthenticationDto ValueAuthenticationInfo { get; set; }
        public SourcePropertyPasswordDto ValuePasswordInfo { get; set; }
        public SourcePropertyIntDto ValueInt { get; set; }
        public SourcePropertyColourDto ValueColour { get; set; }
        public SourcePropertyEncryptionDto ValueEncryptionInfo { get; set; }

        public bool IsSourceDefault { get; set; } = false;
        public bool IsSourceDefaultSet { get; set; } = false;
        /// <summary>
        /// Has no initializer, so an unset value arrives as false, whereas
        /// SourcePropertyInfo.DisplayInWcClient starts as true.
        /// </summary>
        public bool DisplayInClient { get; set; }


        #endregion Attributes
    }
}
