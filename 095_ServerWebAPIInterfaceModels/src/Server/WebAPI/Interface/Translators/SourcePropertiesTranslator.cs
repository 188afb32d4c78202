/*
 * Translates source properties between the WebAPI data contracts and the internal
 * SourcePropertyInfo model, in both directions and at two levels. For a single property, the
 * DTO-to-info path picks a subclass from the ValueType tag and reads only the matching Value
 * member, while the info-to-DTO path tests the runtime subclass, sets ValueType and fills that one
 * member; shared metadata is copied outside the switch either way. The model-level methods walk
 * each group, map its group type through the two private helpers and call the single-property
 * methods for every property. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Server.WebAPI.Interface.Models;
using Server.WebAPI.Interface.Models.SourceProperties;
using System.Windows.Media;
using System.Drawing;
using Color = System.Windows.Media.Color;
using Enums = Server.WebAPI.Interface.Models.Enums;
using Primitives = Server.WebAPI.Interface.Models.Primitives;
using Osd = Server.WebAPI.Interface.Models.Osd;
using DtoExtensions = Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions;

namespace Server.WebAPI.Interface.Translators
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of calls; every method works only on its
    /// argument.
    /// </summary>
    public class SourcePropertiesTranslator : ISourcePropertiesTranslator
    {
        /// <summary>
        /// Precondition: the Value member paired with ValueType must be set, and for Size and
        /// Rectangle the DefaultValue member too; for the object-valued members a null one throws
        /// NullReferenceException when its fields are read. Members belonging to other value types
        /// are ignored.
        /// </summary>
        public SourcePropertyInfo SourcePropertyInfoFromDto(SourcePropertyDto sourcePropertyDto)
        {
            // Left unassigned here; every case below either assigns it or throws, which is what
            // lets the shared metadata be set once after the switch.
            SourcePropertyInfo sourcePropertyInfo;

            switch (sourcePropertyDto.ValueType)
            {
                case Enums.SourcePropertyValueType.Bool:
                    sourcePropertyInfo = new SourcePropertyBoolInfo
                    {
                        PropertyValue = sourcePropertyDto.ValueBool,
                        DefaultValue = sourcePropertyDto.DefaultValueBool
                    };
                    break;

                // Min, Max and Units are copied as given; nothing here checks that the value lies
                // between Min and Max, so Value 150 with Min 0 and Max 100 becomes an info holding
                // 150.
                case Enums.SourcePropertyValueType.Int:
                    sourcePropertyInfo = new SourcePropertyIntInfo
                    {
                        PropertyValue = sourcePropertyDto.ValueInt.Value,                        
                        Min = sourcePropertyDto.ValueInt.Min,
                        Max = sourcePropertyDto.ValueInt.Max,
                        Units = sourcePropertyDto.ValueInt.Units,
                        DefaultValue = sourcePropertyDto.ValueInt.DefaultValue
                    };
                    break;

                case Enums.SourcePropertyValueType.String:
                    sourcePropertyInfo = new SourcePropertyStringInfo
                    {
                        PropertyValue = sourcePropertyDto.ValueString,
                        DefaultValue = sourcePropertyDto.DefaultValueString
                    };
                    break;

                // Both the current and default sizes are rebuilt from Width and Height; for
                // example Width 1920 and Height 1080 give new Size(1920, 1080).
                case Enums.SourcePropertyValueType.Size:                    
                    sourcePropertyInfo = new SourcePropertySizeInfo
                    {                        
                        PropertyValue = new Size(sourcePropertyDto.ValueSize.Width,
                            sourcePropertyDto.ValueSize.Height),
                        DefaultValue = new Size(sourcePropertyDto.DefaultValueSize.Width,
                            sourcePropertyDto.DefaultValueSize.Height)
                    };
                    break;

                // Arguments go in X, Y, Width, Height order: X 10, Y 20, Width 300, Height 200
                // gives a rectangle whose right edge is 310 and bottom edge 220.
                case Enums.SourcePropertyValueType.Rectangle:
                    sourcePropertyInfo = new SourcePropertyRectangleInfo
                    {
                        PropertyValue = new Rectangle(sourcePropertyDto.ValueRectangle.X,
                            sourcePropertyDto.ValueRectangle.Y,
                            sourcePropertyDto.ValueRectangle.Width,
                            sourcePropertyDto.ValueRectangle.Height),
                        DefaultValue = new Rectangle(sourcePropertyDto.DefaultValueRectangle.X,
                            sourcePropertyDto.DefaultValueRectangle.Y,
                            sourcePropertyDto.DefaultValueRectangle.Width,
                            sourcePropertyDto.DefaultValueRectangle.Height)
                    };
                    break;

                // Unlike most cases no default is copied; the cropping state and the original
                // source name are the whole payload.
                case Enums.SourcePropertyValueType.Cropping:
                    sourcePropertyInfo = new SourcePropertyCroppingInfo
                    {
                        PropertyValue = sourcePropertyDto.ValueCropping.CroppingState,
                        OriginalSourceName = sourcePropertyDto.ValueCropping.OriginalSourceName,
                    };
                    break;

                // EnumItems is projected into a fresh list of EnumContainer, so later edits to
                // EnumList do not reach the DTO's item list; a null EnumItems makes Select throw
                // ArgumentNullException.
                case Enums.SourcePropertyValueType.Enum:
                    sourcePropertyInfo = new SourcePropertyEnumInfo
                    {
                        PropertyValue = sourcePropertyDto.ValueEnum.CurrentValue,
                        DefaultValue = sourcePropertyDto.ValueEnum.DefaultValue,
                        EnumList = sourcePropertyDto.ValueEnum.EnumItems.Select(e => new EnumContainer(e.Name, e.Value)).ToList()
                    };
                    break;

                case Enums.SourcePropertyValueType.Icon:
                    sourcePropertyInfo = new SourcePropertyIconInfo
                    {
                        IconBase64 = sourcePropertyDto.ValueIcon.IconBase64
                    };
                    break;

                // The only case that copies the top-level IsResetSupported onto the info; for
                // every other value type that flag is not carried in, although
                // SourcePropertyInfoToDto writes it out for all types.
                case Enums.SourcePropertyValueType.Range:
                    sourcePropertyInfo = new SourcePropertyRangeInfo
                    {
                        DefaultValue = sourcePropertyDto.ValueRange.DefaultValue,
                        Minimum = sourcePropertyDto.ValueRange.Minimum,
                        Maximum = sourcePropertyDto.ValueRange.Maximum,                     
                        PropertyValue = sourcePropertyDto.ValueRange.CurrentValue,
                        IsResetSupported = sourcePropertyDto.IsResetSupported
                    };
                    break;

                case Enums.SourcePropertyValueType.TwoState:
                    sourcePropertyInfo = new SourcePropertyToggleSwitchInfo
                    {
                        LeftHandLabel = sourcePropertyDto.ValueTwoState.LeftDescription,
                        RightHandLabel = sourcePropertyDto.ValueTwoState.RightDescription,
                        PropertyValue = sourcePropertyDto.ValueTwoState.Value,
                        DefaultValue = sourcePropertyDto.ValueTwoState.DefaultValue
                    };
                    break;

                case Enums.SourcePropertyValueType.Authentication:
                    sourcePropertyInfo = new SourcePropertyAuthenticationInfo
                    {
                        Username = sourcePropertyDto.ValueAuthenticationInfo.Username,
                        Password = sourcePropertyDto.ValueAuthenticationInfo.Password,
                        IsPasswordConfigured = sourcePropertyDto.ValueAuthenticationInfo.IsPasswordConfigured
                    };
                    break;

                case Enums.SourcePropertyValueType.Password:
                    sourcePropertyInfo = new SourcePropertyPasswordInfo
                    {
                        Password = sourcePropertyDto.ValuePasswordInfo.Password,
                        IsPasswordConfigured = sourcePropertyDto.ValuePasswordInfo.IsPasswordConfigured
                    };
                    break;

                // Each component is cast to byte for System.Windows.Media.Color.FromArgb, which
                // takes alpha first; A 255, R 0, G 128, B 255 gives an opaque colour. If a
                // component is wider than a byte, a value outside 0 to 255 keeps only its low
                // eight bits in an unchecked context, so 300 becomes 44.
                case Enums.SourcePropertyValueType.Colour:
                    sourcePropertyInfo = new SourcePropertyColourInfo
                    {
                        PropertyValue = Color.FromArgb(
                            (byte)sourcePropertyDto.ValueColour.CurrentValue.A,
                            (byte)sourcePropertyDto.ValueColour.CurrentValue.R,
                            (byte)sourcePropertyDto.ValueColour.CurrentValue.G,
                            (byte)sourcePropertyDto.ValueColour.CurrentValue.B),
                        DefaultValue = Color.FromArgb(
                            (byte)sourcePropertyDto.ValueColour.DefaultValue.A,
                            (byte)sourcePropertyDto.ValueColour.DefaultValue.R,
                            (byte)sourcePropertyDto.ValueColour.DefaultValue.G,
                            (byte)sourcePropertyDto.ValueColour.DefaultValue.B),
                        SupportsAlpha = sourcePropertyDto.ValueColour.SupportsAlpha
                    };
                    break;

                // EnumList is assigned as it is rather than projected into new items as in the
                // Enum case.
                case Enums.SourcePropertyValueType.Encryption:
                    sourcePropertyInfo = new SourcePropertyEncryptionInfo
                    {
                        EnumList = sourcePropertyDto.ValueEncryptionInfo.EnumList,
                        PropertyValue = sourcePropertyDto.ValueEncryptionInfo.PropertyValue,
                        Password = sourcePropertyDto.ValueEncryptionInfo.Password,
                        IsPasswordConfigured = sourcePropertyDto.ValueEncryptionInfo.IsPasswordConfigured
                    };
                    break;

                // Any ValueType not handled above, including a number outside the enum, ends here
                // with an ArgumentOutOfRangeException that names no parameter, so no partly built
                // info is returned.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Metadata common to every subclass is set once here instead of in each case; the
            // DTO's PropertyType is stored as SourcePropertyType.
            sourcePropertyInfo.SourcePropertyType = sourcePropertyDto.PropertyType;
            sourcePropertyInfo.Icon = sourcePropertyDto.Icon;
            sourcePropertyInfo.IsReadOnly = sourcePropertyDto.IsReadOnly;
            sourcePropertyInfo.IsCopyableReadOnly = sourcePropertyDto.IsCopyableReadOnly;

            sourcePropertyInfo.SourceDefinitionId = sourcePropertyDto.SourceDefinitionId;
            sourcePropertyInfo.SourceInstanceId = sourcePropertyDto.SourceInstanceId;
            sourcePropertyInfo.IsSourceDefault = sourcePropertyDto.IsSourceDefault;
            sourcePropertyInfo.IsSourceDefaultSet = sourcePropertyDto.IsSourceDefaultSet;

            // The DTO's DisplayInClient is stored under the differently named DisplayInWcClient;
            // SourcePropertyInfoToDto maps it back.
            sourcePropertyInfo.DisplayInWcClient = sourcePropertyDto.DisplayInClient;

            return sourcePropertyInfo;
        }

        /// <summary>
        /// Common metadata goes into the initializer first, then the type switch adds ValueType and
        /// the one matching payload. A null argument throws NullReferenceException on the first
        /// member read. With no default case, an info subclass not listed comes back with only the
        /// common fields, and ValueType keeps whatever value SourcePropertyDto has on construction.
        /// </summary>
        public SourcePropertyDto SourcePropertyInfoToDto(SourcePropertyInfo sourcePropertyInfo)
        {
            var sourcePropertyDto = new SourcePropertyDto
            {
                Icon = sourcePropertyInfo.Icon,
                PropertyType = sourcePropertyInfo.SourcePropertyType,
                IsReadOnly = sourcePropertyInfo.IsReadOnly,
                IsCopyableReadOnly = sourcePropertyInfo.IsCopyableReadOnly,
                IsResetSupported = sourcePropertyInfo.IsResetSupported,
                SourceDefinitionId = sourcePropertyInfo.SourceDefinitionId,
                SourceInstanceId = sourcePropertyInfo.SourceInstanceId,
                IsSourceDefault = sourcePropertyInfo.IsSourceDefault,
                IsSourceDefaultSet = sourcePropertyInfo.IsSourceDefaultSet,
                DisplayInClient = sourcePropertyInfo.DisplayInWcClient,
            };

            // Type patterns are tried top to bottom and the first match wins, so if one of these
            // info types derives from another, the derived case has to stay above its base.
            switch (sourcePropertyInfo)
            {
                case SourcePropertyBoolInfo sourcePropertyBool:
                    sourcePropertyDto.ValueType = Enums.SourcePropertyValueType.Bool;
                    sourcePropertyDto.ValueBool = sourcePropertyBool.PropertyValue;
                    sourcePropertyDto.DefaultValueBool = sourcePropertyBool.DefaultValue;
                    break;

                // Matches the inbound Cropping case: only the state and original source name
                // travel, with no default.
                case SourcePropertyCroppingInfo sourcePropertyCropping:
                    sourcePropertyDto.ValueType = Enums.SourcePropertyValueType.Cropping;
                    sourcePropertyDto.ValueCropping = new DtoExtensions.SourcePropertyCroppingDto
                    {
                        CroppingState = sourcePropertyCropping.PropertyValue,
                        OriginalSourceName = sourcePropertyCropping.OriginalSourceName
                    };
                    break;

                // Each EnumContainer becomes a new SourcePropertyEnumItemDto and ToList
                // materialises the result, so the DTO holds its own list rather than a deferred
                // query over EnumList.
                case SourcePropertyEnumInfo sourcePropertyEnum:
                    sourcePropertyDto.ValueType = Enums.SourcePropertyValueType.Enum;
                    sourcePropertyDto.ValueEnum = new DtoExtensions.SourcePropertyEnumDto
                    {
                        CurrentValue = sourcePropertyEnum.PropertyValue,
                        EnumItems = sourcePropertyEnum.EnumList.Select(e => new DtoExtensions.SourcePropertyEnumItemDto
                        {
                            Name = e.Name,
                            Value = e.Value
                        }).ToList(),
                        DefaultValue = sourcePropertyEnum.DefaultValue
                    };
                    break;

                case SourcePropertyIconInfo sourcePropertyIcon:
                    sourcePropertyDto.ValueType = Enums.SourcePropertyValueType.Icon;
                    sourcePropertyDto.ValueIcon = new DtoExtensions.SourcePropertyIconDto
                    {
                        IconBase64 = sourcePropertyIcon.IconBase64
                    };
                    break;

                // All five Int fields map back one to one, so those values survive a round trip
                // through both methods unchanged.
                case SourcePropertyIntInfo sourcePropertyInt:
                    sourcePropertyDto.ValueType = Enums.SourcePropertyValueType.Int;
                    sourcePropertyDto.ValueInt = new DtoExtensions.SourcePropertyIntDto
                    {
                        Value = sourcePropertyInt.PropertyValue,
                        DefaultValue = sourcePropertyInt.DefaultValue,
                        Max = sourcePropertyInt.Max,
                        Min = sourcePropertyInt.Min,
                        Units = sourcePropertyInt.Units
                    };
                    break;

                // ValueRange carries no reset flag; IsResetSupported travels on the top-level DTO
                // set in the initializer.
                case SourcePropertyRangeInfo sourcePropertyRange:
                    sourcePropertyDto.ValueType = Enums.SourcePropertyValueType.Range;
                    sourcePropertyDto.ValueRange = new DtoExtensions.SourcePropertyRangeDto
                    {
                        Minimum = sourcePropertyRange.Minimum,
                        Maximum = sourcePropertyRange.Maximum,
                        DefaultValue = sourcePropertyRange.DefaultValue,
                        CurrentValue = sourcePropertyRange.PropertyValue
                    };
                    break;

                // RectangleDto is built from the rectangle through its constructor for both
                // current and default values, the reverse of the X, Y, Width, Height rebuild on
                // the way in.
                case SourcePropertyRectangleInfo sourcePropertyRectangle:
                    sourcePropertyDto.ValueType = Enums.SourcePropertyValueType.Rectangle;
                    sourcePropertyDto.ValueRectangle = new Primitives.RectangleDto(sourcePropertyRectangle.PropertyValue);
                    sourcePropertyDto.DefaultValueRectangle = new Primitives.RectangleDto(sourcePropertyRectangle.DefaultValue);
                    break;

                case SourcePropertySizeInfo sourcePropertySize:
                    sourcePropertyDto.ValueType = Enums.SourcePropertyValueType.Size;
                    sourcePropertyDto.ValueSize = new Primitives.SizeDto(sourcePropertySize.PropertyValue);
                    sourcePropertyDto.DefaultValueSize = new Primitives.SizeDto(sourcePropertySize.DefaultValue);
                    break;

                case SourcePropertyStringInfo sourcePropertyString:
                    sourcePropertyDto.ValueType = Enums.SourcePropertyValueType.String;
                    sourcePropertyDto.ValueString = sourcePropertyString.PropertyValue;
                    sourcePropertyDto.DefaultValueString = sourcePropertyString.DefaultValue;
                    break;

                // SourcePropertyTwoStateDto is used without the DtoExtensions alias, unlike the
                // other payload types; the labels map back to LeftDescription and
                // RightDescription.
                case SourcePropertyToggleSwitchInfo sourcePropertyToggleSwitch:
                    sourcePropertyDto.ValueType = Enums.SourcePropertyValueType.TwoState;
                    sourcePropertyDto.ValueTwoState = new SourcePropertyTwoStateDto
                    {
                        LeftDescription = sourcePropertyToggleSwitch.LeftHandLabel,
                        RightDescription = sourcePropertyToggleSwitch.RightHandLabel,
                        Value = sourcePropertyToggleSwitch.PropertyValue,
                        DefaultValue = sourcePropertyToggleSwitch.DefaultValue
                    };
                    break;

                // Password text is copied out as held in the info, alongside IsPasswordConfigured;
                // the Password and Encryption cases below do the same.
                case SourcePropertyAuthenticationInfo sourcePropertyAuthentication:
                    sourcePropertyDto.ValueType = Enums.SourcePropertyValueType.Authentication;
                    sourcePropertyDto.ValueAuthenticationInfo = new DtoExtensions.SourcePropertyAuthenticationDto
                    {
                        Username = sourcePropertyAuthentication.Username,
                        Password = sourcePropertyAuthentication.Password,
                        IsPasswordConfigured = sourcePropertyAuthentication.IsPasswordConfigured
                    };
                    break;

                case SourcePropertyPasswordInfo sourcePropertyPassword:
                    sourcePropertyDto.ValueType = Enums.SourcePropertyValueType.Password;
                    sourcePropertyDto.ValuePasswordInfo = new DtoExtensions.SourcePropertyPasswordDto
                    {
                        Password = sourcePropertyPassword.Password,
                        IsPasswordConfigured = sourcePropertyPassword.IsPasswordConfigured
                    };
                    break;

                // The colour's A, R, G and B bytes fill ColourDto for current and default values,
                // the inverse of the byte casts in SourcePropertyInfoFromDto, so components from 0
                // to 255 round-trip exactly.
                case SourcePropertyColourInfo sourcePropertyColour:
                    sourcePropertyDto.ValueType = Enums.SourcePropertyValueType.Colour;
                    sourcePropertyDto.ValueColour = new DtoExtensions.SourcePropertyColourDto
                    {
                        CurrentValue = new Osd.ColourDto
                        {
                            A = sourcePropertyColour.PropertyValue.A,
                            R = sourcePropertyColour.PropertyValue.R,
                            G = sourcePropertyColour.PropertyValue.G,
                            B = sourcePropertyColour.PropertyValue.B
                        },
                        DefaultValue = new Osd.ColourDto
                        {
                            A = sourcePropertyColour.DefaultValue.A,
                            R = sourcePropertyColour.DefaultValue.R,
                            G = sourcePropertyColour.DefaultValue.G,
                            B = sourcePropertyColour.DefaultValue.B
                        },
                        SupportsAlpha = sourcePropertyColour.SupportsAlpha
                    };
                    break;

                case SourcePropertyEncryptionInfo sourcePropertyEncryption:
                    sourcePropertyDto.ValueType = Enums.SourcePropertyValueType.Encryption;
                    sourcePropertyDto.ValueEncryptionInfo = new DtoExtensions.SourcePropertyEncryptionDto
                    {
                        EnumList = sourcePropertyEncryption.EnumList,
                        PropertyValue = sourcePropertyEncryption.PropertyValue,
                        Password = sourcePropertyEncryption.Password,
                        IsPasswordConfigured = sourcePropertyEncryption.IsPasswordConfigured
                    };
                    break;
            }

            return sourcePropertyDto;
        }

        /// <summary>
        /// Builds the internal model group by group, keeping the order of Groups and of each
        /// group's properties. Groups and every SourceProperties list must be non-null, and the new
        /// model's Groups must already exist since Add is called on it. A group type outside the
        /// four DTO values throws ArgumentException from the helper.
        /// </summary>
        public SourcePropertyModel SourcePropertyModelFromDto(DtoExtensions.SourcePropertiesDto sourcePropertiesDto)
        {
            var sourcePropertyModel = new SourcePropertyModel();

            foreach (var sourcePropertyGroup in sourcePropertiesDto.Groups)
            {
                // Each group starts with an empty Properties list before AddSourceProperty is
                // called for its members.
                var sourceGroupInfo = new SourceGroupInfo
                {
                    Group = TranslateSourcePropertyGroupTypeToGroupTypes(sourcePropertyGroup.GroupType),
                    Properties = new List<SourcePropertyInfo>()
                };

                foreach (var sourceProperty in sourcePropertyGroup.SourceProperties)
                {
                    sourceGroupInfo.AddSourceProperty(SourcePropertyInfoFromDto(sourceProperty));
                }

                // The group joins the model only after every one of its properties has been
                // translated.
                sourcePropertyModel.Groups.Add(sourceGroupInfo);
            }

            return sourcePropertyModel;
        }

        /// <summary>
        /// Mirrors SourcePropertyModelFromDto with LINQ; both ToList calls run the projections
        /// immediately, so errors surface here and the DTO holds plain lists. Because group types
        /// are merged on the way out, a View group is sent as Instance and would come back as
        /// Instance.
        /// </summary>
        public DtoExtensions.SourcePropertiesDto SourcePropertyModelToDto(SourcePropertyModel sourcePropertyModel)
        {
            return new DtoExtensions.SourcePropertiesDto
            {
                Groups = sourcePropertyModel.Groups.Select(sourceGroupInfo =>
                    new DtoExtensions.SourcePropertyGroupDto
                    {
                        GroupType = TranslateGroupTypesToSourcePropertyGroupType(sourceGroupInfo.Group),
                        SourceProperties =
                            sourceGroupInfo.Properties.Select(SourcePropertyInfoToDto).ToList()
                    }).ToList()
            };
        }

        /// <summary>
        /// Folds eight internal group types onto four DTO types: Instance and View to Instance,
        /// Input to Input, Source, General and FileBased to Source, and Presets, ProviderDefaults
        /// and Layout to Presets. Any other value throws ArgumentException whose message, not
        /// parameter name, is the text groupTypes.
        /// </summary>
        private static Enums.SourcePropertyGroupType TranslateGroupTypesToSourcePropertyGroupType(
            SourceGroupInfo.GroupTypes groupTypes)
        {
            switch (groupTypes)
            {
                case SourceGroupInfo.GroupTypes.Instance:
                case SourceGroupInfo.GroupTypes.View:
                    return Enums.SourcePropertyGroupType.Instance;
                case SourceGroupInfo.GroupTypes.Input:
                    return Enums.SourcePropertyGroupType.Input;
                case SourceGroupInfo.GroupTypes.Source:
                case SourceGroupInfo.GroupTypes.General:
                case SourceGroupInfo.GroupTypes.FileBased:
                    return Enums.SourcePropertyGroupType.Source;
                case SourceGroupInfo.GroupTypes.Presets:
                case SourceGroupInfo.GroupTypes.ProviderDefaults:
                case SourceGroupInfo.GroupTypes.Layout:
                    return Enums.SourcePropertyGroupType.Presets;
                default:
                    throw new ArgumentException(nameof(groupTypes));
            }
        }

        /// <summary>
        /// One to one for the four DTO types, always picking the first internal type of each merged
        /// set, so a Layout group sent out as Presets returns as Presets.
        /// </summary>
        private static SourceGroupInfo.GroupTypes TranslateSourcePropertyGroupTypeToGroupTypes(
            Enums.SourcePropertyGroupType sourcePropertyGroupType)
        {
            switch (sourcePropertyGroupType)
            {
                case Enums.SourcePropertyGroupType.Instance:
                    return SourceGroupInfo.GroupTypes.Instance;
                case Enums.SourcePropertyGroupType.Input:
                    return SourceGroupInfo.GroupTypes.Input;
                case Enums.SourcePropertyGroupType.Source:
                    return SourceGroupInfo.GroupTypes.Source;
                case Enums.SourcePropertyGroupType.Presets:
                    return SourceGroupInfo.GroupTypes.Presets;
                default:
                    throw new ArgumentException(nameof(sourcePropertyGroupType));
            }
        }        
    }
}
