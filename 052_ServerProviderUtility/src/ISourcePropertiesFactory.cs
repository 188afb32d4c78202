using Server.Domain.Models.Defaults.Enum;
using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Sources.Definitions;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SourceProperties;
using System;
using System.Drawing;
using System.Windows.Media;
using NativeAPIs.Shared;

namespace Server.Provider.Utility;

/// <summary>
/// Abstract interface for instantiating source model objects for exchange with the client UI
/// </summary>
public interface ISourcePropertiesFactory {
	/// <summary>
	/// Creates createable type source group info from a file based source definition
	/// </summary>
	/// <param name="sourceDefinition">source definition for which group information is created</param>
	/// <returns>source group info containining createable info for file based source</returns>
	SourceGroupInfo GetFileBasedSourceGroup(IFileBasedSourceDefinition sourceDefinition);

	SourcePropertyStringInfo GetSourceMediaLocationProperty(ISourceDefinition sourceDefinition);

	/// <summary>
	/// creates a property info for an enumeration property
	/// </summary>
	/// <typeparam name="T">must be a enumeration</typeparam>
	/// <param name="providerDefaults">provider level settings</param>
	/// <param name="parentDefaults">parent source generation settings</param>
	/// <param name="defaults">default source settings</param>
	/// <param name="type">default type</param>
	/// <param name="sourcePropertyType">source property type</param>
	/// <param name="icon">icon to be displayed for this property</param>
	SourcePropertyEnumInfo CreateEnumDefaultInfo<T>(ISourceDefaults providerDefaults, ISourceDefaults parentDefaults, ISourceDefaults defaults, DefaultTypes type, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon) where T : Enum, IConvertible;

	/// <summary>
	/// creates a property info for an enum setting
	/// </summary>
	SourcePropertyEnumInfo CreateEnumInfo(Enum value, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon);

	/// <summary>
	/// creates a property string info
	/// </summary>
	SourcePropertyStringInfo CreateStringInfo(string value, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon);

	/// <summary>
	/// creates a property rectangle info
	/// </summary>
	SourcePropertyRectangleInfo CreateRectangleInfo(System.Drawing.Rectangle value, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon);

	/// <summary>
	/// creates a authentication property info
	/// </summary>
	SourcePropertyAuthenticationInfo CreateAuthenticationInfo(string userName, bool passwordSet, SourcePropertyType sourcePropertyType);

	/// <summary>
	/// creates a encryption property info
	/// </summary>
	SourcePropertyEncryptionInfo CreateEncryptionInfo(Enum encryptionMode, bool passwordSet, SourcePropertyType sourcePropertyType);

	/// <summary>
	/// creates a password property info
	/// </summary>
	SourcePropertyPasswordInfo CreatePasswordInfo(bool passwordSet, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon);

	/// <summary>
	/// creates a icon property info
	/// </summary>
	SourcePropertyIconInfo CreateIcon(string iconBase64, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon);

	/// <summary>
	/// creates a range default property info
	/// </summary>
	SourcePropertyRangeInfo CreateRangeDefaultInfo(ISourceDefaults providerDefaults, ISourceDefaults parentDefaults, ISourceDefaults defaults, DefaultTypes type, PropertyMetaDataInt metaData, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon);

	/// <summary>
	/// creates a range property info
	/// </summary>
	SourcePropertyRangeInfo CreateRangeInfo(int value, PropertyMetaDataInt metaData, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon);

	/// <summary>
	/// creates an int default property info
	/// </summary>
	SourcePropertyIntInfo CreateIntDefaultInfo(ISourceDefaults providerDefaults, ISourceDefaults defaults, DefaultTypes type, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon, UnitsType units, int minValue = 0, int maxValue = int.MaxValue);

	/// <summary>
	/// creates a int property info
	/// </summary>
	SourcePropertyIntInfo CreateIntInfo(int value, UnitsType units, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon, int minValue = 0, int maxValue = int.MaxValue);

	/// <summary>
	/// creates a size property info
	/// </summary>
	SourcePropertySizeInfo CreateSizeInfo(System.Drawing.Size value, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon);

	/// <summary>
	/// creates a cropping property info
	/// </summary>
	SourcePropertyCroppingInfo CreateCroppingInfo(string name, CroppingState croppingState, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon);

	/// <summary>
	/// creates a bool default property info
	/// </summary>
	SourcePropertyBoolInfo CreateBoolDefaultInfo(ISourceDefaults providerDefaults, ISourceDefaults parentDefaults, ISourceDefaults defaults, DefaultTypes type, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon);

	/// <summary>
	/// creates a bool property info
	/// </summary>
	SourcePropertyBoolInfo CreateBoolInfo(bool value, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon);

	/// <summary>
	/// createss a toggle switch default property info
	/// </summary>
	SourcePropertyToggleSwitchInfo CreateToggleSwitchDefaultInfo(ISourceDefaults providerDefaults, ISourceDefaults defaults, DefaultTypes type, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon, string right, string left, int rightValue);

	/// <summary>
	/// creats a toggle switch property info
	/// </summary>
	SourcePropertyToggleSwitchInfo CreateToggleSwitchInfo(bool value, SourcePropertyType sourcePropertyType, string right, string left, SourcePropertyIcon icon);

	/// <summary>
	/// creates a colour default property info
	/// </summary>
	SourcePropertyColourInfo CreateColourDefaultInfo(ISourceDefaults providerDefaults, ISourceDefaults parentDefaults, ISourceDefaults defaults, DefaultTypes type, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon, bool supportAlpha = true);

	/// <summary>
	/// creates a colour property info
	/// </summary>
	SourcePropertyColourInfo CreateColourInfo(System.Windows.Media.Color value, SourcePropertyType sourcePropertyType, SourcePropertyIcon icon, bool supportAlpha = true);
}
