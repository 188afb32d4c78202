/*
 * Turns web page source definitions and live instances into grouped, editable property lists, and
 * writes edited values back. Each getter builds its properties through a factory that the
 * properties factory wrapper creates for the given definition or instance. Setters match the
 * incoming property info by its runtime type and SourcePropertyType, and silently ignore anything
 * unmatched. Definition edits become entries in the definition's Defaults dictionary. Instance
 * edits go straight to the browser control or the frame colour, and a frame colour change also
 * redraws the display region. Offsets and zoom are offered only when the browser type in effect is
 * not Web2D.
 */
using Core.Utility;
using NativeAPIs.Shared;
using Server.Core.Interface.Services;
using Server.Domain.Enums;
using Server.Domain.Models.Defaults.DefaultModel;
using Server.Domain.Models.Defaults.Enum;
using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Defaults.PropertyModel;
using Server.Domain.Models.Sources.Definitions;
using Server.Provider.Utility;
using Server.Provider.Utility.Interfaces;
using Server.Provider.Web.Models;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SourceProperties;
using Shared.Sources.Models;
using Shared.Sources.Services;
using System;
using DomainBrowserControlType = Server.Domain.Enums.BrowserControlType;
using DomainDefinitionBrowserControlType = Server.Domain.Enums.DefinitionBrowserControlType;

namespace Server.Provider.Web;

/// <summary>
/// Keeps no per-source state: every method works only on its arguments and the five injected
/// services.
/// </summary>
public class WebProviderSourcePropertyFactory : IProviderSourcePropertyFactory<IWebSourceDefinition, IWebSourceInstance>
{
	/// <summary>
	/// Used only to redraw an instance's frame after its frame colour is edited.
	/// </summary>
	private readonly IDisplayWindowRepository displayWindowRepository;
	/// <summary>
	/// Supplies the wall-wide browser type when a definition's own browser type is not one of the
	/// three explicitly mapped values.
	/// </summary>
	private readonly IGlobalConfigService globalConfigService;
	/// <summary>
	/// Provides the WebProviderConfig whose ProviderDefaults are passed to every default property
	/// except frame colour.
	/// </summary>
	private readonly IProviderConfigurationService providerConfigurationService;
	private readonly ISourcePropertiesFactoryWrapper propertiesFactoryWrapper;
	/// <summary>
	/// Source of the wall frame colour. The null-conditional checks mean that a missing wall config
	/// or frame model leaves out the frame colour property instead of throwing.
	/// </summary>
	private readonly IWallConfigService wallConfigService;

	public WebProviderSourcePropertyFactory(IDisplayWindowRepository displayWindowRepository,
		IGlobalConfigService globalConfigService,
		IProviderConfigurationService providerConfigurationService,
		ISourcePropertiesFactoryWrapper propertiesFactoryWrapper,
		IWallConfigService wallConfigService)
	{
		this.displayWindowRepository = displayWindowRepository;
		this.globalConfigService = globalConfigService;
		this.providerConfigurationService = providerConfigurationService;
		this.propertiesFactoryWrapper = propertiesFactoryWrapper;
		this.wallConfigService = wallConfigService;
	}

	/// <summary>
	/// Builds a single SourceDefinition group holding name, URI, browser control type and media
	/// location. The first three are locked when the definition is read-only.
	/// </summary>
	public SourcePropertyModel GetSourceDefinitionProperties(IWebSourceDefinition sourceDefinition)
	{
		ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));

		var factory = propertiesFactoryWrapper
			.CreateFactory("WebProvider", sourceDefinition);

		var sourcePropertyModel = new SourcePropertyModel();

		var group = new SourceGroupInfo { Group = SourceGroupInfo.GroupTypes.Source };
		var sourceDefinitionNameProperty =
			factory.CreateStringInfo(sourceDefinition.Name, SourcePropertyType.Name, SourcePropertyIcon.Name);
		sourceDefinitionNameProperty.IsReadOnly = sourceDefinition.IsReadOnly;
		group.AddSourceProperty(sourceDefinitionNameProperty);

		// Uri must be set, and AbsoluteUri throws InvalidOperationException for a relative Uri.
		var uriProperty = factory.CreateStringInfo(sourceDefinition.Uri.AbsoluteUri, SourcePropertyType.URL,
			SourcePropertyIcon.URL);
		uriProperty.IsReadOnly = sourceDefinition.IsReadOnly;
		group.AddSourceProperty(uriProperty);

		var controlTypeProperty = factory.CreateEnumInfo(sourceDefinition.BrowserControlType,
			SourcePropertyType.BrowserControl, SourcePropertyIcon.BrowserControl);
		controlTypeProperty.IsReadOnly = sourceDefinition.IsReadOnly;
		group.AddSourceProperty(controlTypeProperty);

		// The media location property is added as the factory returns it; this method does not
		// copy the definition's IsReadOnly flag onto it.
		var mediaLocation = factory.GetSourceMediaLocationProperty(sourceDefinition);
		group.AddSourceProperty(mediaLocation);

		sourcePropertyModel.Groups.Add(group);
		return sourcePropertyModel;
	}

	public SourcePropertyModel GetSourceDefinitionDefaultProperties(IWebSourceDefinition sourceDefinition)
	{
		var sourcePropertyModel = new SourcePropertyModel();
		sourcePropertyModel.Groups.Add(GetSourceDefaultProperties(sourceDefinition));
		return sourcePropertyModel;
	}

	/// <summary>
	/// Always starts with the refresh interval. For an effective Web2D browser it adds only the
	/// optional frame colour and returns early. Otherwise it appends vertical offset, horizontal
	/// offset, zoom and then the optional frame colour.
	/// </summary>
	public SourceGroupInfo GetSourceDefaultProperties(IWebSourceDefinition sourceDefinition)
	{
		var providerConfig = providerConfigurationService.GetConfiguration<WebProviderConfig>();
		var groupDefaults = new SourceGroupInfo { Group = SourceGroupInfo.GroupTypes.Presets };
		// Upper bound for the refresh interval, in seconds as noted. The lower bound passed below
		// is 0.
		const int MaximumRefreshTime = 4294967; //seconds
		var factory = propertiesFactoryWrapper
			.CreateFactory("WebProvider", sourceDefinition);

		var refreshIntervalProperty = factory.CreateIntDefaultInfo(
			providerConfig.ProviderDefaults,
			sourceDefinition.Defaults,
			DefaultTypes.RefreshTimeSeconds,
			SourcePropertyType.BrowserRefreshInterval,
			SourcePropertyIcon.Refresh,
			UnitsType.Seconds,
			0, MaximumRefreshTime);
		groupDefaults.AddSourceProperty(refreshIntervalProperty);

		// Uses the effective type, not the stored one. A definition whose type is not Legacy, Edge
		// or Chromium takes the global wall setting, so it still gets the short Web2D list when
		// the wall's browser is Web2D.
		if (GetBrowserControlType(sourceDefinition) == DomainBrowserControlType.Web2D)
		{
			if (wallConfigService?.WallConfig?.FrameModel?.WallFrameColour != null)
			{
				// The wall's current frame colour is wrapped in a fresh SourceDefaultBase. It is
				// passed in the provider-defaults position, where the other properties receive
				// providerConfig.ProviderDefaults.
				IPropertyDefault WallFrameColourDefault = new ColourPropertyDefault(wallConfigService.WallConfig.FrameModel.WallFrameColour);
				var providerDefault = new SourceDefaultBase();
				providerDefault.Defaults[DefaultTypes.FrameColour] = WallFrameColourDefault;

				var colourProperty = factory.CreateColourDefaultInfo(providerDefault, null, sourceDefinition.Defaults, DefaultTypes.FrameColour, SourcePropertyType.FrameColour, SourcePropertyIcon.FrameColour, supportAlpha: false);
				groupDefaults.AddSourceProperty(colourProperty);
			}
			return groupDefaults;
		}

		// Both offsets range from 0 to int.MaxValue and are reported in Percent units.
		var verticalAlignmentProperty = factory.CreateIntDefaultInfo(providerConfig.ProviderDefaults,
			sourceDefinition.Defaults, DefaultTypes.VerticalPixelOffset, SourcePropertyType.BrowserVerticalPixelOffset,
			SourcePropertyIcon.VerticalPixelOffset, UnitsType.Percentage, 0, int.MaxValue);
		var horizontalAlignmentProperty = factory.CreateIntDefaultInfo(providerConfig.ProviderDefaults,
			sourceDefinition.Defaults, DefaultTypes.HorizontalPixelOffset, SourcePropertyType.BrowserHorizontalPixelOffset,
			SourcePropertyIcon.HorizontalPixelOffset, UnitsType.Percentage, 0, int.MaxValue);

		// Zoom is bounded to 25–500 with 100 as the metadata default. These bounds exist only in
		// the metadata; SetSourceDefinitionProperty stores whatever value arrives.
		const int ZoomPercentageMax = 500;
		const int ZoomPercentageMin = 25;
		var zoomPercentageConfigProperty = factory.CreateRangeDefaultInfo(
			providerConfig.ProviderDefaults,
			null,
			sourceDefinition.Defaults,
			DefaultTypes.ZoomPercentage,
			new PropertyMetaDataInt { Maximum = ZoomPercentageMax, Minimum = ZoomPercentageMin, Default = 100 },
			SourcePropertyType.Zoom,
			SourcePropertyIcon.Zoom);

		groupDefaults.AddSourceProperty(verticalAlignmentProperty);
		groupDefaults.AddSourceProperty(horizontalAlignmentProperty);
		groupDefaults.AddSourceProperty(zoomPercentageConfigProperty);

		if (wallConfigService?.WallConfig?.FrameModel?.WallFrameColour != null)
		{
			IPropertyDefault WallFrameColourDefault = new ColourPropertyDefault(wallConfigService.WallConfig.FrameModel.WallFrameColour);
			var providerDefault = new SourceDefaultBase();
			providerDefault.Defaults[DefaultTypes.FrameColour] = WallFrameColourDefault;

			var colourProperty = factory.CreateColourDefaultInfo(providerDefault, null, sourceDefinition.Defaults, DefaultTypes.FrameColour, SourcePropertyType.FrameColour, SourcePropertyIcon.FrameColour, supportAlpha: false);
			groupDefaults.AddSourceProperty(colourProperty);
		}
		return groupDefaults;
	}

	/// <summary>
	/// Changes only the in-memory definition. A URI edit replaces the Uri, and a browser type edit
	/// replaces BrowserControlType. Every other handled edit stores a new default object under its
	/// DefaultTypes key, adding the key when it is missing. Unhandled property types fall through
	/// without effect.
	/// </summary>
	public void SetSourceDefinitionProperty(
		SourcePropertyInfo sourcePropertyInfo, IWebSourceDefinition sourceDefinition)
	{
		switch (sourcePropertyInfo)
		{
			case SourcePropertyStringInfo stringPropertyInfo when
				stringPropertyInfo.SourcePropertyType == SourcePropertyType.URL:
				sourceDefinition.Uri = new Uri(stringPropertyInfo.PropertyValue);
				break;
			case SourcePropertyEnumInfo enumPropertyInfo when
				enumPropertyInfo.SourcePropertyType == SourcePropertyType.BrowserControl:
				sourceDefinition.BrowserControlType = (DomainDefinitionBrowserControlType)enumPropertyInfo.PropertyValue;
				break;
			// Handles refresh time and the two offsets. Any other int property type leaves the
			// definition unchanged.
			case SourcePropertyIntInfo intPropertyInfo:
				switch (intPropertyInfo.SourcePropertyType)
				{
					case SourcePropertyType.BrowserRefreshInterval:
						if (sourceDefinition.Defaults.Defaults.ContainsKey(DefaultTypes.RefreshTimeSeconds))
						{
							sourceDefinition.Defaults.Defaults[DefaultTypes.RefreshTimeSeconds] =
								new IntPropertyDefault(intPropertyInfo.PropertyValue);
						}
						else
						{
							sourceDefinition.Defaults.Defaults.Add(DefaultTypes.RefreshTimeSeconds,
								new IntPropertyDefault(intPropertyInfo.PropertyValue));
						}

						break;
					case SourcePropertyType.BrowserHorizontalPixelOffset:
						if (sourceDefinition.Defaults.Defaults.ContainsKey(DefaultTypes.HorizontalPixelOffset))
						{
							sourceDefinition.Defaults.Defaults[DefaultTypes.HorizontalPixelOffset] =
								new IntPropertyDefault(intPropertyInfo.PropertyValue);
						}
						else
						{
							sourceDefinition.Defaults.Defaults.Add(DefaultTypes.HorizontalPixelOffset,
								new IntPropertyDefault(intPropertyInfo.PropertyValue));
						}

						break;
					case SourcePropertyType.BrowserVerticalPixelOffset:
						if (sourceDefinition.Defaults.Defaults.ContainsKey(DefaultTypes.VerticalPixelOffset))
						{
							sourceDefinition.Defaults.Defaults[DefaultTypes.VerticalPixelOffset] =
								new IntPropertyDefault(intPropertyInfo.PropertyValue);
						}
						else
						{
							sourceDefinition.Defaults.Defaults.Add(DefaultTypes.VerticalPixelOffset,
								new IntPropertyDefault(intPropertyInfo.PropertyValue));
						}

						break;
				}

				break;
			// Zoom arrives as range info but is stored as an IntPropertyDefault under
			// ZoomPercentage, the key GetSourceDefaultProperties reads from.
			case SourcePropertyRangeInfo rangePropertyInfo when
				rangePropertyInfo.SourcePropertyType == SourcePropertyType.Zoom:

				if (sourceDefinition.Defaults.Defaults.ContainsKey(DefaultTypes.ZoomPercentage))
				{
					sourceDefinition.Defaults.Defaults[DefaultTypes.ZoomPercentage] =
						new IntPropertyDefault(rangePropertyInfo.PropertyValue);
				}
				else
				{
					sourceDefinition.Defaults.Defaults.Add(DefaultTypes.ZoomPercentage,
						new IntPropertyDefault(rangePropertyInfo.PropertyValue));
				}

				break;
			// Stored as a ColourPropertyDefault under FrameColour, the same key the wall-colour
			// default is registered under.
			case SourcePropertyColourInfo colourPropertyInfo when
				colourPropertyInfo.SourcePropertyType == SourcePropertyType.FrameColour:

				if (sourceDefinition.Defaults.Defaults.ContainsKey(DefaultTypes.FrameColour))
				{
					sourceDefinition.Defaults.Defaults[DefaultTypes.FrameColour] =
						new ColourPropertyDefault(colourPropertyInfo.PropertyValue);
				}
				else
				{
					sourceDefinition.Defaults.Defaults.Add(DefaultTypes.FrameColour,
						new ColourPropertyDefault(colourPropertyInfo.PropertyValue));
				}

				break;
		}
	}

	/// <summary>
	/// Reads live values from the instance's NordeviaBrowserControl. Refresh interval and frame
	/// colour are always present. Offsets and zoom depend on the control's own Type rather than on
	/// the definition mapping used for defaults.
	/// </summary>
	public SourcePropertyModel GetSourceInstanceProperties(IWebSourceInstance sourceInstance)
	{
		ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));

		var factory = propertiesFactoryWrapper
			.CreateFactory("WebProvider", sourceInstance);

		var sourcePropertyModel = new SourcePropertyModel();

		var group = new SourceGroupInfo { Group = SourceGroupInfo.GroupTypes.Instance };
		const int MaximumRefreshTime = 4294967; //seconds
		var refreshIntervalProperty =
			factory.CreateIntInfo(sourceInstance.NordeviaBrowserControl.RefreshIntervalSeconds,
				UnitsType.Seconds, SourcePropertyType.BrowserRefreshInterval, SourcePropertyIcon.Refresh, 0, MaximumRefreshTime);
		group.AddSourceProperty(refreshIntervalProperty);

		if (sourceInstance.NordeviaBrowserControl.Type is not DomainBrowserControlType.Web2D)
		{
			var verticalOffsetProperty = factory.CreateIntInfo(sourceInstance.NordeviaBrowserControl.VerticalPixelOffset,
				UnitsType.Percentage, SourcePropertyType.BrowserVerticalPixelOffset, SourcePropertyIcon.VerticalPixelOffset, 0, int.MaxValue);
			group.AddSourceProperty(verticalOffsetProperty);

			var horizontalOffsetProperty = factory.CreateIntInfo(
				sourceInstance.NordeviaBrowserControl.HorizontalPixelOffset, UnitsType.Percentage,
				SourcePropertyType.BrowserHorizontalPixelOffset, SourcePropertyIcon.HorizontalPixelOffset, 0, int.MaxValue);
			group.AddSourceProperty(horizontalOffsetProperty);

			const int ZoomPercentageMax = 500;
			const int ZoomPercentageMin = 25;
			var zoomPercentageProperty = factory.CreateRangeInfo(sourceInstance.NordeviaBrowserControl.ZoomPercentage, new PropertyMetaDataInt { Maximum = ZoomPercentageMax, Minimum = ZoomPercentageMin, Default = 100 }, SourcePropertyType.Zoom, SourcePropertyIcon.Zoom);
			group.AddSourceProperty(zoomPercentageProperty);
		}
		// Unlike the defaults group, the instance frame colour is offered regardless of browser
		// type and of whether a wall frame colour exists.
		var FrameColourProperty = factory.CreateColourInfo(
					sourceInstance.FrameColour,
					SourcePropertyType.FrameColour,
					SourcePropertyIcon.FrameColour, supportAlpha: false);

		group.AddSourceProperty(FrameColourProperty);

		sourcePropertyModel.Groups.Add(group);
		return sourcePropertyModel;
	}

	/// <summary>
	/// Applies edits at once to the running instance through the browser control's setters, or by
	/// assigning FrameColour. The definition is not touched. Unmatched property types and
	/// SourcePropertyType values do nothing.
	/// </summary>
	public void SetSourceInstanceProperty(SourcePropertyInfo sourcePropertyInfo, IWebSourceInstance sourceInstance)
	{
		if (sourcePropertyInfo is SourcePropertyIntInfo intPropertyInfo)
		{
			switch (intPropertyInfo.SourcePropertyType)
			{
				case SourcePropertyType.BrowserRefreshInterval:
					sourceInstance.NordeviaBrowserControl.SetRefreshInterval(intPropertyInfo.PropertyValue);
					break;
				case SourcePropertyType.BrowserVerticalPixelOffset:
					sourceInstance.NordeviaBrowserControl.SetVerticalPixelOffset(intPropertyInfo.PropertyValue);
					break;
				case SourcePropertyType.BrowserHorizontalPixelOffset:
					sourceInstance.NordeviaBrowserControl.SetHorizontalPixelOffset(intPropertyInfo.PropertyValue);
					break;
			}
		}

		if (sourcePropertyInfo is SourcePropertyRangeInfo rangePropertyInfo &&
			rangePropertyInfo.SourcePropertyType == SourcePropertyType.Zoom)
		{
			sourceInstance.NordeviaBrowserControl.SetZoomPercentage(rangePropertyInfo.PropertyValue);
		}

		// The colour is assigned first, and then the frame of the instance's display region is
		// reapplied. No other property edit here triggers a redraw.
		if (sourcePropertyInfo is SourcePropertyColourInfo colourPropertyInfo &&
			colourPropertyInfo.SourcePropertyType == SourcePropertyType.FrameColour)
		{
			sourceInstance.FrameColour = colourPropertyInfo.PropertyValue;
			displayWindowRepository.ReapplyFrame(sourceInstance.DisplayRegion);
		}
	}

	/// <summary>
	/// Afterwards all five keys are present in Defaults with null values, rather than removed. A
	/// definition that lacked, say, ZoomPercentage gains a null entry for it.
	/// </summary>
	public void ResetSourceDefaultProperties(IWebSourceDefinition sourceDefinition)
	{
		ResetProperty(DefaultTypes.ZoomPercentage, sourceDefinition);
		ResetProperty(DefaultTypes.HorizontalPixelOffset, sourceDefinition);
		ResetProperty(DefaultTypes.VerticalPixelOffset, sourceDefinition);
		ResetProperty(DefaultTypes.RefreshTimeSeconds, sourceDefinition);
		ResetProperty(DefaultTypes.FrameColour, sourceDefinition);
	}

	/// <summary>
	/// Writes null under the key, using the indexer when the key exists and Add otherwise.
	/// </summary>
	private void ResetProperty(DefaultTypes type, IWebSourceDefinition sourceDefinition)
	{
		if (sourceDefinition.Defaults.Defaults.ContainsKey(type))
		{
			sourceDefinition.Defaults.Defaults[type] = null;
		}
		else
		{
			sourceDefinition.Defaults.Defaults.Add(type, null);
		}
	}

	/// <summary>
	/// Returns the instance group first and the definition defaults group second. The cast throws
	/// InvalidCastException when the instance's SourceDefinition is not an IWebSourceDefinition.
	/// </summary>
	public SourcePropertyModel GetSourceLayoutProperties(IWebSourceInstance sourceInstance)
	{
		ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));

		var sourcePropertyModel = GetSourceInstanceProperties(sourceInstance);
		sourcePropertyModel.Groups.Add(GetSourceDefaultProperties((IWebSourceDefinition)sourceInstance.SourceDefinition));

		return sourcePropertyModel;
	}

	/// <summary>
	/// Maps Legacy, Edge and Chromium to the browser types of the same names. Any other definition value
	/// returns the global wall BrowserControlType unchanged.
	/// </summary>
	private DomainBrowserControlType GetBrowserControlType(IWebSourceDefinition sourceDefinition)
	{
		return sourceDefinition.BrowserControlType switch
		{
			DomainDefinitionBrowserControlType.Legacy => DomainBrowserControlType.Legacy,
			DomainDefinitionBrowserControlType.Edge => DomainBrowserControlType.Edge,
			DomainDefinitionBrowserControlType.Chromium => DomainBrowserControlType.Chromium,
			_ => globalConfigService.GlobalWallConfig.BrowserConfiguration.BrowserControlType
		};
	}
}
