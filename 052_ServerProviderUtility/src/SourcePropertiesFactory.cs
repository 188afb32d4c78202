/*
 * Builds the typed property-description objects that report a source's settings, each stamped with
 * the provider name, source definition id and, when constructed from an instance, the source
 * instance id. Every Create method fills one info object and passes it through
 * SetCommonProperties, so those three fields are set in one place. The DefaultInfo variants first
 * resolve a value through a chain of defaults: the source's own entry, then a parent's entry where
 * a parent is accepted, then the provider's entry. They also record which value was inherited and
 * whether the source overrode it. Enum-backed properties carry the full list of members as
 * display-name and integer pairs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Core.Utility;
using NativeAPIs.Shared;
using Server.Domain.Enums;
using Server.Domain.Models.Defaults.Enum;
using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Defaults.PropertyModel;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SourceProperties;

namespace Server.Provider.Utility
{
	public class SourcePropertiesFactory : ISourcePropertiesFactory
	{
		/// <summary>
		/// Definition-only construction leaves sourceInstanceId at its default, so every object
		/// this factory builds is scoped to the definition rather than to a running instance.
		/// </summary>
		public SourcePropertiesFactory(string providerName, ISourceDefinition sourceDefinition)
		{
			ValueGuard.ThrowIfNullOrEmpty(providerName, nameof(providerName));
			ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));

			this.providerName = providerName;
			sourceDefinitionId = sourceDefinition.SourceDefinitionId;
		}

		/// <summary>
		/// Chains to the definition constructor using the instance's own definition, so both ids
		/// come from the same instance.
		/// </summary>
		public SourcePropertiesFactory(string providerName, ISourceInstance sourceInstance) : this(providerName, sourceInstance.SourceDefinition)
		{
			ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));

			sourceInstanceId = sourceInstance.SourceInstanceId;
		}

		/// <summary>
		/// Runs last in every Create method, overwriting any provider name or ids set earlier; the
		/// generic return keeps the concrete subtype so callers can return the result directly.
		/// </summary>
		private T SetCommonProperties<T>(T sourcePropertyInfo) where T : SourcePropertyInfo
		{
			sourcePropertyInfo.ProviderName = providerName;
			sourcePropertyInfo.SourceDefinitionId = sourceDefinitionId;
			sourcePropertyInfo.SourceInstanceId = sourceInstanceId;

			return sourcePropertyInfo;
		}

		/// <summary>
		/// Adds three properties in a fixed order: the editable name, the full file path as a
		/// read-only field, and the read-only media location.
		/// </summary>
		public SourceGroupInfo GetFileBasedSourceGroup(IFileBasedSourceDefinition sourceDefinition)
		{
			var fileBasedSourceGroup = new SourceGroupInfo()
			{
				Group = SourceGroupInfo.GroupTypes.FileBased
			};

			var nameProperty = CreateStringInfo(sourceDefinition.Name, SourcePropertyType.Name, SourcePropertyIcon.rename2);
			fileBasedSourceGroup.AddSourceProperty(nameProperty);

			var locationProperty = CreateStringInfo(sourceDefinition.Filepath.FullName, SourcePropertyType.Read_OnlyField,
				SourcePropertyIcon.file2);
			locationProperty.IsReadOnly = true;
			fileBasedSourceGroup.AddSourceProperty(locationProperty);

			var mediaLocationProperty = GetSourceMediaLocationProperty(sourceDefinition);
			fileBasedSourceGroup.AddSourceProperty(mediaLocationProperty);

			return fileBasedSourceGroup;
		}

		/// <summary>
		/// The value shown is the MediaLocation enum's ToString name; Internal gets the exclamation
		/// icon and every other location gets the info icon.
		/// </summary>
		public SourcePropertyStringInfo GetSourceMediaLocationProperty(ISourceDefinition sourceDefinition)
		{
			var locationStr = sourceDefinition.MediaLocation.ToString();
			var mediaLocationProperty = CreateStringInfo(locationStr, SourcePropertyType.MediaLocation,
				sourceDefinition.MediaLocation == MediaLocation.Internal?SourcePropertyIcon.exclamation:SourcePropertyIcon.info);
			mediaLocationProperty.IsReadOnly = true;
			return mediaLocationProperty;

		}


		/// <summary>
		/// Resolves a value in three levels. A key present in defaults with a null entry counts as
		/// unset. Example: defaults lacks the type, parent holds 2, provider holds 1, giving value
		/// 2, DefaultValue 2 and IsSourceDefaultSet false; if defaults held 3, value would be 3
		/// while DefaultValue stays 2. Each stored default must be an EnumPropertyDefault or the
		/// cast throws.
		/// </summary>
		public SourcePropertyEnumInfo CreateEnumDefaultInfo<T>(ISourceDefaults providerDefaults, ISourceDefaults parentDefaults,
			ISourceDefaults defaults, DefaultTypes type, SourcePropertyType sourcePropertyType,
			SourcePropertyIcon icon) where T : Enum, IConvertible
		{
			var value = 0;
			var parentValue = 0;
			bool sourceSet = false;
			bool parentSet = false;

			if (defaults.Defaults.ContainsKey(type))
			{
				var property = defaults.Defaults[type];
				if (property != null)
				{
					value = ((EnumPropertyDefault)property).DefaultValue;
					sourceSet = true;
				}
			}

			// A null parentDefaults is allowed and behaves as if the parent had no entry.
			var parentProperty = parentDefaults != null && parentDefaults.Defaults.ContainsKey(type) ? parentDefaults.Defaults[type] : null;

			if (parentProperty != null)
			{
				parentValue = ((EnumPropertyDefault)parentProperty).DefaultValue;
				parentSet = true;
			}

			// The provider lookup has no ContainsKey check, so the provider defaults must hold an
			// entry for every type whose parent entry is missing.
			if (!parentSet)
			{
				parentValue = ((EnumPropertyDefault)providerDefaults.Defaults[type]).DefaultValue;

			}

			if (!sourceSet)
			{
				value = parentValue;
			}

			// Boxing the int and then unboxing to T only succeeds when T's underlying type is int;
			// any other underlying type throws InvalidCastException here.
			var enumInfo = CreateEnumInfo((T)(object)value, sourcePropertyType, icon);
			enumInfo.IsSourceDefault = true;
			enumInfo.IsSourceDefaultSet = sourceSet;
			// DefaultValue is the inherited parent-or-provider value, independent of any source
			// override, while PropertyValue holds the effective value.
			enumInfo.DefaultValue = parentValue;

			return enumInfo;
		}

		/// <summary>
		/// The type name comes from the value's Description attribute when present, otherwise from
		/// its member name.
		/// </summary>
		public SourcePropertyEnumInfo CreateEnumInfo(Enum value, SourcePropertyType sourcePropertyType,
			SourcePropertyIcon icon)
		{
			var enumProperty = new SourcePropertyEnumInfo()
			{
				Icon = icon,
				SourcePropertyType = sourcePropertyType,
				EnumList = CreateEnumList(value),
				PropertyValue = GetEnumValue(value),
				TypeName = GetEnumName(value)
			};
			return SetCommonProperties(enumProperty);
		}

		public SourcePropertyStringInfo CreateStringInfo(string value, SourcePropertyType sourcePropertyType,
			SourcePropertyIcon icon)
		{
			var stringProperty = new SourcePropertyStringInfo()
			{
				Icon = icon,
				SourcePropertyType = sourcePropertyType,
				PropertyValue = value
			};

			return SetCommonProperties(stringProperty);
		}

		public SourcePropertyRectangleInfo CreateRectangleInfo(Rectangle value, SourcePropertyType sourcePropertyType,
			SourcePropertyIcon icon)
		{
			var rectProperty = new SourcePropertyRectangleInfo()
			{
				Icon = icon,
				SourcePropertyType = sourcePropertyType,
				PropertyValue = value
			};

			return SetCommonProperties(rectProperty);

		}

		public SourcePropertyAuthenticationInfo CreateAuthenticationInfo(string userName, bool passwordSet,
			SourcePropertyType sourcePropertyType)
		{
			var authenticationProperty = new SourcePropertyAuthenticationInfo()
			{
				SourcePropertyType = sourcePropertyType,
				IsPasswordConfigured = passwordSet,
				Username = userName
			};

			return SetCommonProperties(authenticationProperty);
		}

		public SourcePropertyEncryptionInfo CreateEncryptionInfo(Enum encryptionMode, bool passwordSet, SourcePropertyType sourcePropertyType)
		{
			var snapShotProperty = new SourcePropertyEncryptionInfo()
			{
				SourcePropertyType = sourcePropertyType,
				IsPasswordConfigured = passwordSet,
				EnumList = CreateEnumList(encryptionMode),
				PropertyValue = GetEnumValue(encryptionMode)
			};

			return SetCommonProperties(snapShotProperty);
		}

		public SourcePropertyPasswordInfo CreatePasswordInfo(bool passwordSet, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon)
		{
			var creationProperty = new SourcePropertyPasswordInfo()
			{
				Icon = icon,
				SourcePropertyType = sourcePropertyType,
				IsPasswordConfigured = passwordSet
			};

			return SetCommonProperties(creationProperty);
		}

		/// <summary>
		/// Icon properties are always read-only; the image travels as a base64 string exactly as
		/// passed in.
		/// </summary>
		public SourcePropertyIconInfo CreateIcon(string iconBase64, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon)
		{
			var iconProperty = new SourcePropertyIconInfo()
			{
				Icon = icon,
				IconBase64 = iconBase64,
				IsReadOnly = true,
				SourcePropertyType = sourcePropertyType
			};

			return SetCommonProperties(iconProperty);

		}

		/// <summary>
		/// Same three-level resolution as CreateEnumDefaultInfo, for integer defaults stored as
		/// IntPropertyDefault.
		/// </summary>
		public SourcePropertyRangeInfo CreateRangeDefaultInfo(ISourceDefaults providerDefaults, ISourceDefaults parentDefaults,
			ISourceDefaults defaults, DefaultTypes type, PropertyMetaDataInt metaData, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon)
		{

			var value = 0;
			var parentValue = 0;
			bool sourceSet = false;
			bool parentSet = false;

			if (defaults.Defaults.ContainsKey(type))
			{
				var property = defaults.Defaults[type];
				if (property != null)
				{
					value = ((IntPropertyDefault)property).DefaultValue;
					sourceSet = true;
				}
			}

			var parentProperty = parentDefaults != null && parentDefaults.Defaults.ContainsKey(type) ? parentDefaults.Defaults[type] : null;

			if (parentProperty != null)
			{
				parentValue = ((IntPropertyDefault)parentProperty).DefaultValue;
				parentSet = true;
			}

			if (!parentSet)
			{
				parentValue = ((IntPropertyDefault)providerDefaults.Defaults[type]).DefaultValue;

			}

			if (!sourceSet)
			{
				value = parentValue;
			}

			// This writes into the caller's metaData object, so the change remains visible to the
			// caller after return. It must come before CreateRangeInfo, which copies
			// metaData.Default into the range's DefaultValue.
			metaData.Default = parentValue;

			var rangeProperty = CreateRangeInfo(value, metaData, sourcePropertyType, icon);
			rangeProperty.IsSourceDefault = true;
			rangeProperty.IsSourceDefaultSet = sourceSet;

			return rangeProperty;

		}

		/// <summary>
		/// Minimum, maximum and default all come from metaData; value is not clamped to that range.
		/// </summary>
		public SourcePropertyRangeInfo CreateRangeInfo(int value, PropertyMetaDataInt metaData, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon)
		{
			var rangeProperty = new SourcePropertyRangeInfo()
			{
				Icon = icon,
				SourcePropertyType = sourcePropertyType,
				PropertyValue = value,
				Minimum = metaData.Minimum,
				Maximum = metaData.Maximum,
				DefaultValue = metaData.Default
			};
			return SetCommonProperties(rangeProperty);
		}
		/// <summary>
		/// Only two levels: the source's entry, then the provider's; no parent defaults are
		/// consulted. Bounds default to 0 through Int32.MaxValue and are passed through unchanged.
		/// </summary>
		public SourcePropertyIntInfo CreateIntDefaultInfo(ISourceDefaults providerDefaults, ISourceDefaults defaults,
			DefaultTypes type, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon, UnitsType units, int minValue = 0, int maxValue = Int32.MaxValue)
		{

			var value = 0;
			var parentValue = 0;
			bool sourceSet = false;

			if (defaults.Defaults.ContainsKey(type))
			{
				var property = defaults.Defaults[type];
				if (property != null)
				{
					value = ((IntPropertyDefault)property).DefaultValue;
					sourceSet = true;
				}
			}

			// Read unconditionally, so the provider must hold an entry for this type even when the
			// source overrides it.
			parentValue = ((IntPropertyDefault)providerDefaults.Defaults[type]).DefaultValue;

			if (!sourceSet)
			{
				value = parentValue;
			}
			var intProperty = CreateIntInfo(value, units, sourcePropertyType, icon, minValue, maxValue);

			intProperty.DefaultValue = parentValue;
			intProperty.IsSourceDefault = true;
			intProperty.IsSourceDefaultSet = sourceSet;

			return intProperty;

		}

		public SourcePropertyIntInfo CreateIntInfo(int value, UnitsType units, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon, int minValue = 0, int maxValue = Int32.MaxValue)
		{

			var intProperty = new SourcePropertyIntInfo()
			{
				Icon = icon,
				SourcePropertyType = sourcePropertyType,
				PropertyValue = value,
				Max = maxValue,
				Min = minValue,
				Units = units
			};

			return SetCommonProperties(intProperty);

		}

		public SourcePropertySizeInfo CreateSizeInfo(Size value, SourcePropertyType sourcePropertyType,
			SourcePropertyIcon icon)
		{
			var sizeProperty = new SourcePropertySizeInfo()
			{
				Icon = icon,
				SourcePropertyType = sourcePropertyType,
				PropertyValue = value
			};

			return SetCommonProperties(sizeProperty);
		}

		public SourcePropertyCroppingInfo CreateCroppingInfo(string name, CroppingState croppingState, SourcePropertyType sourcePropertyType,
			SourcePropertyIcon icon)
		{
			var sizeProperty = new SourcePropertyCroppingInfo()
			{
				Icon = icon,
				SourcePropertyType = sourcePropertyType,
				PropertyValue = croppingState,
				OriginalSourceName = name
			};

			return SetCommonProperties(sizeProperty);
		}

		/// <summary>
		/// Three-level resolution for boolean defaults: the source, then the parent if supplied,
		/// then the provider; all must be BoolPropertyDefault entries.
		/// </summary>
		public SourcePropertyBoolInfo CreateBoolDefaultInfo(ISourceDefaults providerDefaults,
			ISourceDefaults parentDefaults, ISourceDefaults defaults, DefaultTypes type,
			SourcePropertyType sourcePropertyType, SourcePropertyIcon icon)
		{
			var value = false;
			var parentValue = false;
			bool sourceSet = false;
			bool parentSet = false;

			if (defaults.Defaults.ContainsKey(type))
			{
				var property = defaults.Defaults[type];
				if (property != null)
				{
					value = ((BoolPropertyDefault)property).DefaultValue;
					sourceSet = true;
				}
			}

			var parentProperty = parentDefaults != null && parentDefaults.Defaults.ContainsKey(type) ? parentDefaults.Defaults[type] : null;

			if (parentProperty != null)
			{
				parentValue = ((BoolPropertyDefault)parentProperty).DefaultValue;
				parentSet = true;
			}

			if (!parentSet)
			{
				parentValue = ((BoolPropertyDefault)providerDefaults.Defaults[type]).DefaultValue;

			}

			if (!sourceSet)
			{
				value = parentValue;
			}
			var enumProperty = CreateBoolInfo(value, sourcePropertyType, icon);
			enumProperty.DefaultValue = parentValue;
			enumProperty.IsSourceDefault = true;
			enumProperty.IsSourceDefaultSet = sourceSet;
			return enumProperty;
		}


		public SourcePropertyBoolInfo CreateBoolInfo(bool value, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon)
		{
			var boolProperty = new SourcePropertyBoolInfo()
			{
				Icon = icon,
				SourcePropertyType = sourcePropertyType,
				PropertyValue = value
			};


			return SetCommonProperties(boolProperty);
		}

		/// <summary>
		/// The setting is stored as an enum integer and shown as a switch that is on only when the
		/// value equals rightValue. Example: rightValue 1, source unset and provider 0 gives
		/// PropertyValue false and DefaultValue false; a source entry of 1 gives PropertyValue true
		/// and IsSourceDefaultSet true. Like the int variant, this consults no parent defaults.
		/// </summary>
		public SourcePropertyToggleSwitchInfo CreateToggleSwitchDefaultInfo(ISourceDefaults providerDefaults,
			ISourceDefaults defaults, DefaultTypes type, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon, string right, string left, int rightValue)
		{
			var value = 0;
			var parentValue = 0;
			bool sourceSet = false;

			if (defaults.Defaults.ContainsKey(type))
			{
				var property = defaults.Defaults[type];
				if (property != null)
				{
					value = ((EnumPropertyDefault)property).DefaultValue;
					sourceSet = true;
				}
			}

			// Read unconditionally, so the provider defaults must contain this type.
			parentValue = ((EnumPropertyDefault)providerDefaults.Defaults[type]).DefaultValue;

			if (!sourceSet)
			{
				value = parentValue;
			}
			var toggleProperty = CreateToggleSwitchInfo(value == rightValue, sourcePropertyType, right, left, icon);

			toggleProperty.DefaultValue = parentValue == rightValue;
			toggleProperty.IsSourceDefault = true;
			toggleProperty.IsSourceDefaultSet = sourceSet;

			return toggleProperty;
		}


		public SourcePropertyToggleSwitchInfo CreateToggleSwitchInfo(bool value, SourcePropertyType sourcePropertyType, string right, string left, SourcePropertyIcon icon)
		{
			// ProviderName is also set by SetCommonProperties with the same field, so the value
			// ends up the same either way.
			var toggleProperty = new SourcePropertyToggleSwitchInfo()
			{
				Icon = icon,
				PropertyValue = value,
				IsReadOnly = false,
				LeftHandLabel = left,
				ProviderName = providerName,
				SourcePropertyType = sourcePropertyType,
				RightHandLabel = right
			};

			return SetCommonProperties(toggleProperty);
		}

		public SourcePropertyColourInfo CreateColourDefaultInfo(ISourceDefaults providerDefaults,
			ISourceDefaults parentDefaults, ISourceDefaults defaults, DefaultTypes type,
			SourcePropertyType sourcePropertyType, SourcePropertyIcon icon, bool supportAlpha = true)
		{
			// These starting colours never reach the result: value is replaced by either the
			// source or the inherited colour, and parentValue by either the parent or the provider
			// colour.
			var value = System.Windows.Media.Colors.Black;
			var parentValue = System.Windows.Media.Colors.Transparent;
			bool sourceSet = false;
			bool parentSet = false;

			if (defaults.Defaults.ContainsKey(type))
			{
				var property = defaults.Defaults[type];
				if (property != null)
				{
					value = ((ColourPropertyDefault)property).DefaultValue;
					sourceSet = true;
				}
			}

			var parentProperty = parentDefaults != null && parentDefaults.Defaults.ContainsKey(type) ? parentDefaults.Defaults[type] : null;

			if (parentProperty != null)
			{
				parentValue = ((ColourPropertyDefault)parentProperty).DefaultValue;
				parentSet = true;
			}

			if (!parentSet)
			{
				parentValue = ((ColourPropertyDefault)providerDefaults.Defaults[type]).DefaultValue;

			}

			if (!sourceSet)
			{
				value = parentValue;
			}
			var colourProperty = CreateColourInfo(value, sourcePropertyType, icon, supportAlpha);
			colourProperty.DefaultValue = parentValue;
			colourProperty.IsSourceDefault = true;
			colourProperty.IsSourceDefaultSet = sourceSet;

			return colourProperty;
		}

		/// <summary>
		/// SupportsAlpha is recorded for the consumer only; the colour's alpha channel is stored as
		/// given.
		/// </summary>
		public SourcePropertyColourInfo CreateColourInfo(System.Windows.Media.Color value, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon, bool supportAlpha = true)
		{
			var colourProperty = new SourcePropertyColourInfo()
			{
				Icon = icon,
				SourcePropertyType = sourcePropertyType,
				PropertyValue = value,
				SupportsAlpha = supportAlpha
			};

			return SetCommonProperties(colourProperty);
		}


		/// <summary>
		/// Lists every member of the value's enum type, in the order Enum.GetNames returns them,
		/// pairing each display name with its integer value. The (int) unboxing requires an
		/// int-based enum, and a null value is rejected before any reflection runs.
		/// </summary>
		private List<EnumContainer> CreateEnumList(Enum value)
		{
			ValueGuard.ThrowIfNull(value, nameof(value));
			return Enum.GetNames(value.GetType())
				.Select(name => new {name, objValue = Enum.Parse(value.GetType(), name)})
				.Select(e => new EnumContainer(GetEnumName((Enum) e.objValue), (int) e.objValue)).ToList();
		}

		/// <summary>
		/// Enum.GetName returns null for a value that is not a single defined member, and GetField
		/// then throws. Callers must pass a defined member, not a combination of flags.
		/// </summary>
		private string GetEnumName(Enum value)
		{
			var memInfo = value.GetType().GetField(Enum.GetName(value.GetType(), value));
			var description = (System.ComponentModel.DescriptionAttribute)System.Attribute.GetCustomAttribute(memInfo, typeof(System.ComponentModel.DescriptionAttribute));

			return description == null ? value.ToString() : description.Description;
		}

		/// <summary>
		/// Round-trips through the member name and back to get the integer value, and it also needs
		/// an int-based enum for the cast.
		/// </summary>
		private int GetEnumValue(Enum value)
		{
			return (int)Enum.Parse(value.GetType(), value.ToString());
		}

		/// <summary>
		/// Copied from the constructor arguments and applied to every object built by
		/// SetCommonProperties.
		/// </summary>
		private readonly string providerName;
		private readonly Guid sourceDefinitionId;
		/// <summary>
		/// Stays at its default unless the instance constructor ran.
		/// </summary>
		private readonly Guid sourceInstanceId;
	}


}
