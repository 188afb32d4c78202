/*
 * Builds the property lists that describe a PDF source to clients, and writes edited values back.
 * It covers a source definition's file group, its stored layout defaults and a live instance's
 * view settings. Every list-building method asks the injected wrapper for a per-source property
 * factory under the same "PdfProvider" key, then adds the items one by one into a group. Setters
 * dispatch first on the runtime type of the incoming info and then on its SourcePropertyType.
 * Definition changes land in the definition's Defaults dictionary, while instance changes go
 * through the instance's setters. A frame colour change on an instance also asks the
 * display-window repository to re-apply the frame.
 */
using System;
using System.Windows;
using Core.Utility;
using Server.Core.Interface.Services;
using Server.Domain.Enums;
using Server.Domain.Models.Defaults;
using Server.Domain.Models.Defaults.DefaultModel;
using Server.Domain.Models.Defaults.Enum;
using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Defaults.PropertyModel;
using Server.Domain.Models.Sources.Definitions;
using Server.Provider.PDF.Models;
using Server.Provider.Utility;
using Server.Provider.Utility.Interfaces;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SourceProperties;
using Shared.Sources.Services;
using NativeAPIs.Shared;
using Server.WebAPI.Interface.Models;
using Shared.Sources;
using Shared.Sources.Models;

namespace Server.Provider.PDF
{
    /// <summary>
    /// Provider-specific property factory for PDF sources, typed to PDF definitions and instances;
    /// it keeps no state of its own beyond the four injected services.
    /// </summary>
    public class PdfProviderSourcePropertyFactory : IProviderSourcePropertyFactory<IPdfSourceDefinition,IPdfSourceInstance>
    {

        /// <summary>
        /// Used only after an instance's frame colour changes, to re-apply the frame for that
        /// instance's display region.
        /// </summary>
        private readonly IDisplayWindowRepository displayWindowRepository;
        /// <summary>
        /// Source of the PdfProviderConfig whose ProviderDefaults feed every default item built in
        /// GetSourceDefaultProperties.
        /// </summary>
        private readonly IProviderConfigurationService providerConfigurationService;
        /// <summary>
        /// Creates the per-call property factory; a new factory is requested on each method call
        /// rather than cached in a field.
        /// </summary>
        private readonly ISourcePropertiesFactoryWrapper propertiesFactoryWrapper;
        /// <summary>
        /// Optional in practice: the default-properties method reads the wall frame colour through
        /// null-conditional access, so a null service just omits the colour item.
        /// </summary>
        private readonly IWallConfigService wallConfigService;

        /// <summary>
        /// Stores the injected services without validating them; none are checked for null here.
        /// </summary>
        public PdfProviderSourcePropertyFactory(IDisplayWindowRepository displayWindowRepository,
            IProviderConfigurationService providerConfigurationService,
            ISourcePropertiesFactoryWrapper propertiesFactoryWrapper,
            IWallConfigService wallConfigService)
        {
            this.displayWindowRepository = displayWindowRepository;
            this.providerConfigurationService = providerConfigurationService;
            this.propertiesFactoryWrapper = propertiesFactoryWrapper;
            this.wallConfigService = wallConfigService;

        }

        /// <summary>
        /// Rejects a null definition up front, then returns a model holding a single file-based
        /// group built entirely by the factory.
        /// </summary>
        public SourcePropertyModel GetSourceDefinitionProperties(IPdfSourceDefinition sourceDefinition)
        {
            ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));

            var propFactory = propertiesFactoryWrapper.CreateFactory("PdfProvider", sourceDefinition);
            var sourceModel = new SourcePropertyModel();
            var fileGroup = propFactory.GetFileBasedSourceGroup(sourceDefinition);
            sourceModel.Groups.Add(fileGroup);
            return sourceModel;
        }
        /// <summary>
        /// A PDF definition has no properties of its own beside its stored defaults, so the model
        /// holds no group.
        /// </summary>
        public SourcePropertyModel GetSourceDefinitionDefaultProperties(IPdfSourceDefinition sourceDefinition)
        {
            ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));

            return new SourcePropertyModel();
        }

        /// <summary>
        /// Builds the Layout group of stored defaults. The sourceDefinition must not be null,
        /// because its Defaults are read for every item.
        /// </summary>
        public SourceGroupInfo GetSourceDefaultProperties(IPdfSourceDefinition sourceDefinition)
        {
            // The configuration is fetched on every call, so a changed provider configuration is
            // picked up the next time the list is built.
            var configuration = providerConfigurationService.GetConfiguration<PdfProviderConfig>();
            var viewGroup = new SourceGroupInfo() { Group = SourceGroupInfo.GroupTypes.Layout };
            var propFactory = propertiesFactoryWrapper.CreateFactory("PdfProvider", sourceDefinition);

            // Each default item is given both the provider-wide defaults and the definition's own
            // Defaults, keyed by the same DefaultTypes value that SetSourceDefinitionProperty and
            // ResetProperty use.
            var viewModeDef = propFactory.CreateEnumDefaultInfo<PdfViewMode>(configuration.ProviderDefaults, null, sourceDefinition.Defaults, DefaultTypes.ViewMode, SourcePropertyType.ViewMode, SourcePropertyIcon.ViewMode);
            // Page numbers are bounded from 1 up to int.MaxValue, while the two offsets below
            // start at 0 and are in percent units.
            var pageNumberDef = propFactory.CreateIntDefaultInfo(configuration.ProviderDefaults, sourceDefinition.Defaults, DefaultTypes.PageNumber, SourcePropertyType.PageNumber, SourcePropertyIcon.PageNumber, UnitsType.Number, 1, int.MaxValue);
            var horizontalOffsetDef = propFactory.CreateIntDefaultInfo(configuration.ProviderDefaults, sourceDefinition.Defaults, DefaultTypes.HorizontalOffset, SourcePropertyType.PdfHorizontalOffset, SourcePropertyIcon.HorizontalPixelOffset, UnitsType.Percentage, 0, int.MaxValue);
            var verticalOffsetDef = propFactory.CreateIntDefaultInfo(configuration.ProviderDefaults, sourceDefinition.Defaults, DefaultTypes.VerticalOffset, SourcePropertyType.PdfVerticalOffset, SourcePropertyIcon.VerticalPixelOffset, UnitsType.Percentage, 0, int.MaxValue);
            // Zoom is described as a range with minimum 25, maximum 500 and default 100. These are
            // the same bounds GetSourceInstanceProperties uses, so the default and live editors
            // agree.
            var zoomDef = propFactory.CreateRangeDefaultInfo(configuration.ProviderDefaults, null, sourceDefinition.Defaults, DefaultTypes.Zoom, new PropertyMetaDataInt() { Maximum = 500, Minimum = 25, Default = 100 }, SourcePropertyType.PdfZoom, SourcePropertyIcon.Zoom);
            // The toolbar default is a plain on/off item keyed by ToolbarEnabled.
            var toolbarToggleDef = propFactory.CreateBoolDefaultInfo(configuration.ProviderDefaults, null, sourceDefinition.Defaults, DefaultTypes.ToolbarEnabled, SourcePropertyType.ToolbarEnabled, SourcePropertyIcon.ToolbarEnabled);

            // Items appear in the order they are added, so vertical offset is listed before
            // horizontal offset even though they are created in the opposite order.
            viewGroup.AddSourceProperty(viewModeDef);
            viewGroup.AddSourceProperty(pageNumberDef);
            viewGroup.AddSourceProperty(verticalOffsetDef);
            viewGroup.AddSourceProperty(horizontalOffsetDef);
            viewGroup.AddSourceProperty(zoomDef);
            viewGroup.AddSourceProperty(toolbarToggleDef);

            // Any null link in the chain (service, WallConfig, FrameModel or the colour itself)
            // leaves the frame colour item out of the defaults group entirely.
            if (wallConfigService?.WallConfig?.FrameModel?.WallFrameColour != null)
            {
                var coloursDefaults = new SourceDefaultBase();
                // The wall's frame colour is wrapped in a fresh SourceDefaultBase under
                // FrameColour, so it sits in the argument position that the other items fill with
                // the configuration's ProviderDefaults.
                coloursDefaults.Defaults[DefaultTypes.FrameColour] = new ColourPropertyDefault(wallConfigService.WallConfig.FrameModel.WallFrameColour);
                var colourDef = propFactory.CreateColourDefaultInfo(coloursDefaults, null, sourceDefinition.Defaults, DefaultTypes.FrameColour, SourcePropertyType.FrameColour, SourcePropertyIcon.BorderColour, false);
                viewGroup.AddSourceProperty(colourDef);
            }


            return viewGroup;
        }
        /// <summary>
        /// Rejects a null instance, then builds one View group from the instance's current values.
        /// Unlike the defaults list, the frame colour item is always included here.
        /// </summary>
        public SourcePropertyModel GetSourceInstanceProperties(IPdfSourceInstance sourceInstance)
        {
            ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));

            var propFactory = propertiesFactoryWrapper.CreateFactory("PdfProvider", sourceInstance);
            var sourceModel = new SourcePropertyModel();
            var viewGroup = new SourceGroupInfo() { Group = SourceGroupInfo.GroupTypes.View };
            // The view mode is taken straight from the instance; the enum type for the editor
            // comes from the value passed in.
            var viewModeInfo = propFactory.CreateEnumInfo(sourceInstance.ViewMode, SourcePropertyType.ViewMode, SourcePropertyIcon.ViewMode);

            // Uses the same bounds as the default items: page from 1, offsets from 0, both up to
            // int.MaxValue.
            var pageNumberInfo = propFactory.CreateIntInfo(sourceInstance.PageNumber, UnitsType.Number, SourcePropertyType.PageNumber, SourcePropertyIcon.PageNumber, 1, int.MaxValue);
            var verticalOffsetInfo = propFactory.CreateIntInfo(sourceInstance.VerticalOffset, UnitsType.Percentage, SourcePropertyType.PdfVerticalOffset, SourcePropertyIcon.VerticalPixelOffset, 0, int.MaxValue);
            var horizontalOffsetInfo = propFactory.CreateIntInfo(sourceInstance.HorizontalOffset, UnitsType.Percentage, SourcePropertyType.PdfHorizontalOffset, SourcePropertyIcon.HorizontalPixelOffset, 0, int.MaxValue);
            // The same 25 to 500 range with default 100 as the zoom default, applied to the
            // instance's current zoom.
            var zoomInfo = propFactory.CreateRangeInfo(sourceInstance.Zoom, new PropertyMetaDataInt() { Maximum = 500, Minimum = 25, Default = 100 }, SourcePropertyType.PdfZoom, SourcePropertyIcon.Zoom);
            var toolbarToggle = propFactory.CreateBoolInfo(sourceInstance.ToolbarEnabled, SourcePropertyType.ToolbarEnabled, SourcePropertyIcon.ToolbarEnabled);
            // Reads FrameColour from the instance directly, so whatever SetSourceInstanceProperty
            // last assigned is what clients see.
            var frameColourInfo = propFactory.CreateColourInfo(sourceInstance.FrameColour, SourcePropertyType.FrameColour, SourcePropertyIcon.BorderColour, false);

            viewGroup.AddSourceProperty(viewModeInfo);
            viewGroup.AddSourceProperty(pageNumberInfo);
            viewGroup.AddSourceProperty(verticalOffsetInfo);
            viewGroup.AddSourceProperty(horizontalOffsetInfo);
            viewGroup.AddSourceProperty(zoomInfo);
            viewGroup.AddSourceProperty(toolbarToggle);
            viewGroup.AddSourceProperty(frameColourInfo);
            // The group is only added to the model after all seven items are in it.
            sourceModel.Groups.Add(viewGroup);
            return sourceModel;
        }

        /// <summary>
        /// The layout view of an instance is the same model as its instance properties, so both
        /// share one View group.
        /// </summary>
        public SourcePropertyModel GetSourceLayoutProperties(IPdfSourceInstance sourceInstance)
        {
            return GetSourceInstanceProperties(sourceInstance);
        }
        /// <summary>
        /// Updates a stored default on the definition. An info whose runtime type or
        /// SourcePropertyType matches none of the branches is ignored without error.
        /// </summary>
        public void SetSourceDefinitionProperty(SourcePropertyInfo sourcePropertyInfo, IPdfSourceDefinition sourceDefinition)
        {
            // Only PdfViewMode is handled for enum infos; the value is cast to PdfViewMode before
            // being wrapped.
            if (sourcePropertyInfo is SourcePropertyEnumInfo enumInfo)
            {
                if (enumInfo.SourcePropertyType == SourcePropertyType.ViewMode)
                {
                    // Every branch overwrites an existing key or adds a missing one, so the
                    // Defaults dictionary never gets a duplicate key from this method.
                    if (sourceDefinition.Defaults.Defaults.ContainsKey(DefaultTypes.ViewMode))
                    {
                        sourceDefinition.Defaults.Defaults[DefaultTypes.ViewMode] = new EnumPropertyDefault((PdfViewMode)enumInfo.PropertyValue);
                    }
                    else
                    {
                        sourceDefinition.Defaults.Defaults.Add(DefaultTypes.ViewMode, new EnumPropertyDefault((PdfViewMode)enumInfo.PropertyValue));
                    }
                }
            }
            else if (sourcePropertyInfo is SourcePropertyIntInfo intInfo)
            {
                // The three int-backed defaults (page, horizontal offset, vertical offset) each
                // map one SourcePropertyType to its own DefaultTypes key.
                if (intInfo.SourcePropertyType == SourcePropertyType.PageNumber)
                {
                    if (sourceDefinition.Defaults.Defaults.ContainsKey(DefaultTypes.PageNumber))
                    {
                        sourceDefinition.Defaults.Defaults[DefaultTypes.PageNumber] = new IntPropertyDefault(intInfo.PropertyValue);
                    }
                    else
                    {
                        sourceDefinition.Defaults.Defaults.Add(DefaultTypes.PageNumber, new IntPropertyDefault(intInfo.PropertyValue));
                    }
                }
                else if (intInfo.SourcePropertyType == SourcePropertyType.PdfHorizontalOffset)
                {
                    if (sourceDefinition.Defaults.Defaults.ContainsKey(DefaultTypes.HorizontalOffset))
                    {
                        sourceDefinition.Defaults.Defaults[DefaultTypes.HorizontalOffset] = new IntPropertyDefault(intInfo.PropertyValue);
                    }
                    else
                    {
                        sourceDefinition.Defaults.Defaults.Add(DefaultTypes.HorizontalOffset, new IntPropertyDefault(intInfo.PropertyValue));
                    }
                }
                else if (intInfo.SourcePropertyType == SourcePropertyType.PdfVerticalOffset)
                {
                    if (sourceDefinition.Defaults.Defaults.ContainsKey(DefaultTypes.VerticalOffset))
                    {
                        sourceDefinition.Defaults.Defaults[DefaultTypes.VerticalOffset] = new IntPropertyDefault(intInfo.PropertyValue);
                    }
                    else
                    {
                        sourceDefinition.Defaults.Defaults.Add(DefaultTypes.VerticalOffset, new IntPropertyDefault(intInfo.PropertyValue));
                    }
                }
            }
            else if (sourcePropertyInfo is SourcePropertyRangeInfo rangeInfo)
            {
                // Zoom arrives as a range info but is stored as an IntPropertyDefault, the same
                // wrapper used for page and offsets.
                if (rangeInfo.SourcePropertyType == SourcePropertyType.PdfZoom)
                {
                    if (sourceDefinition.Defaults.Defaults.ContainsKey(DefaultTypes.Zoom))
                    {
                        sourceDefinition.Defaults.Defaults[DefaultTypes.Zoom] = new IntPropertyDefault(rangeInfo.PropertyValue);
                    }
                    else
                    {
                        sourceDefinition.Defaults.Defaults.Add(DefaultTypes.Zoom, new IntPropertyDefault(rangeInfo.PropertyValue));
                    }
                }
            }
            else if (sourcePropertyInfo is SourcePropertyBoolInfo boolInfo)
            {
                if (boolInfo.SourcePropertyType == SourcePropertyType.ToolbarEnabled)
                {
                    if (sourceDefinition.Defaults.Defaults.ContainsKey(DefaultTypes.ToolbarEnabled))
                    {
                        sourceDefinition.Defaults.Defaults[DefaultTypes.ToolbarEnabled] = new BoolPropertyDefault(boolInfo.PropertyValue);
                    }
                    else
                    {
                        sourceDefinition.Defaults.Defaults.Add(DefaultTypes.ToolbarEnabled, new BoolPropertyDefault(boolInfo.PropertyValue));
                    }
                }
            }
            else if (sourcePropertyInfo is SourcePropertyColourInfo colourInfo)
            {
                // The frame colour default is stored per definition under FrameColour, separate
                // from the wall colour that GetSourceDefaultProperties falls back to showing.
                if (colourInfo.SourcePropertyType == SourcePropertyType.FrameColour)
                {
                    if (sourceDefinition.Defaults.Defaults.ContainsKey(DefaultTypes.FrameColour))
                    {
                        sourceDefinition.Defaults.Defaults[DefaultTypes.FrameColour] = new ColourPropertyDefault(colourInfo.PropertyValue);
                    }
                    else
                    {
                        sourceDefinition.Defaults.Defaults.Add(DefaultTypes.FrameColour, new ColourPropertyDefault(colourInfo.PropertyValue));
                    }
                }
            }

        }
        /// <summary>
        /// Applies one edited value to a live instance. The checks are independent ifs, and an info
        /// whose type or SourcePropertyType is not recognised changes nothing.
        /// </summary>
        public void SetSourceInstanceProperty(SourcePropertyInfo sourcePropertyInfo, IPdfSourceInstance sourceInstance)
        {

            if (sourcePropertyInfo is SourcePropertyEnumInfo enumInfo)
            {
                // Any enum info is accepted here regardless of its SourcePropertyType. Its value
                // is round-tripped through ToString, so a member name parses back to that member.
                // A numeric string such as "7" also parses, whether or not a member has that
                // value. A string that fails to parse is skipped.
                if (Enum.TryParse(enumInfo.PropertyValue.ToString(), out PdfViewMode enumValue))
                {
                    sourceInstance.SetViewMode(enumValue);
                }
            }
            // The int properties go through the instance's own setters; no bounds are checked here
            // beyond what the editor items declare.
            if (sourcePropertyInfo is SourcePropertyIntInfo intInfo)
            {
                if (intInfo.SourcePropertyType == SourcePropertyType.PageNumber)
                {
                    sourceInstance.SetPageNumber(intInfo.PropertyValue);
                }
                else if (intInfo.SourcePropertyType == SourcePropertyType.PdfVerticalOffset)
                {
                    sourceInstance.SetVerticalOffset(intInfo.PropertyValue);
                }
                else if (intInfo.SourcePropertyType == SourcePropertyType.PdfHorizontalOffset)
                {
                    sourceInstance.SetHorizontalOffset(intInfo.PropertyValue);
                }
            }
            if (sourcePropertyInfo is SourcePropertyRangeInfo rangeInfo)
            {
                if (rangeInfo.SourcePropertyType == SourcePropertyType.PdfZoom)
                {
                    // Zoom is passed through as received; the 25 to 500 range is only declared on
                    // the editor item.
                    sourceInstance.SetZoom(rangeInfo.PropertyValue);
                }
            }
            if (sourcePropertyInfo is SourcePropertyBoolInfo boolInfo)
            {
                if (boolInfo.SourcePropertyType == SourcePropertyType.ToolbarEnabled)
                {
                    sourceInstance.SetToolbarEnabled(boolInfo.PropertyValue);
                }
            }
            if (sourcePropertyInfo is SourcePropertyColourInfo colourInfo)
            {
                if (colourInfo.SourcePropertyType == SourcePropertyType.FrameColour)
                {
                    // The colour is assigned before ReapplyFrame is called for the instance's
                    // display region. The other setters here trigger no such re-apply.
                    sourceInstance.FrameColour = colourInfo.PropertyValue;
                    displayWindowRepository.ReapplyFrame(sourceInstance.DisplayRegion);
                }
            }
        }
        /// <summary>
        /// Resets all seven stored defaults, including FrameColour, using the same keys the setter
        /// writes.
        /// </summary>
        public void ResetSourceDefaultProperties(IPdfSourceDefinition sourceDefinition)
        {

            // Afterwards each of the seven keys exists in Defaults with a null value, whether or
            // not it was present before.
            ResetProperty(DefaultTypes.ViewMode, sourceDefinition);
            ResetProperty(DefaultTypes.PageNumber, sourceDefinition);
            ResetProperty(DefaultTypes.HorizontalOffset, sourceDefinition);
            ResetProperty(DefaultTypes.VerticalOffset, sourceDefinition);
            ResetProperty(DefaultTypes.Zoom, sourceDefinition);
            ResetProperty(DefaultTypes.ToolbarEnabled, sourceDefinition);
            ResetProperty(DefaultTypes.FrameColour, sourceDefinition);
        }

        /// <summary>
        /// Clears one default by storing null under its key rather than removing the key. It uses
        /// the same check-then-overwrite-or-add pattern as SetSourceDefinitionProperty.
        /// </summary>
        private void ResetProperty(DefaultTypes type, IPdfSourceDefinition sourceDefinition)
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
    }
}
