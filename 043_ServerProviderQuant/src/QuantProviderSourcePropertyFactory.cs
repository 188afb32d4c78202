/*
 * Builds the property models the UI uses for Quant sources and writes edited values back; the
 * frame colour is the only property handled. Definition-level values live in the definition's
 * Defaults dictionary keyed by DefaultTypes. Instance-level values go onto the instance's
 * FrameColour and are pushed to the display through the display-window repository. Every getter
 * creates a new SourcePropertiesFactory tagged with the provider name, and both setters ignore
 * anything that isn't a frame-colour property.
 */
using Server.Core.Interface.Services;
using Server.Domain.Models.Defaults;
using Server.Domain.Models.Defaults.DefaultModel;
using Server.Domain.Models.Defaults.Enum;
using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Defaults.PropertyModel;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.Provider.Quant.Models;
using Server.Provider.Utility;
using Server.Provider.Utility.Interfaces;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SourceProperties;
using static Server.WebAPI.Interface.Models.SourceProperties.SourceGroupInfo;

namespace Server.Provider.Quant
{
    public class QuantProviderSourcePropertyFactory : IProviderSourcePropertyFactory<IQuantSourceDefinition, IQuantSourceInstance>
    {
        #region Constructors

        public QuantProviderSourcePropertyFactory(IDisplayWindowRepository displayWindowRepository, IWallConfigService wallConfigService)
        {
            this.displayWindowRepository = displayWindowRepository;
            this.wallConfigService = wallConfigService;
        }

        #endregion

        #region Properties, Indexers

        /// <summary>
        /// Used only to reapply the frame after an instance's colour changes.
        /// </summary>
        private readonly IDisplayWindowRepository displayWindowRepository;

        /// <summary>
        /// Source of the wall-wide frame colour offered as the definition default.
        /// </summary>
        private readonly IWallConfigService wallConfigService;

        #endregion

        #region Interface Implementations

        #region IProviderSourcePropertyFactory

        /// <summary>
        /// Definitions expose no editable properties of their own, so this returns an empty model.
        /// </summary>
        public SourcePropertyModel GetSourceDefinitionProperties(IQuantSourceDefinition sourceDefinition)
        {
            return new SourcePropertyModel();
        }

        /// <summary>
        /// Wraps the single Advanced group from GetSourceDefaultProperties in a new model.
        /// </summary>
        public SourcePropertyModel GetSourceDefinitionDefaultProperties(IQuantSourceDefinition sourceDefinition)
        {
            var sourcePropertyModel = new SourcePropertyModel();
            sourcePropertyModel.Groups.Add(GetSourceDefaultProperties(sourceDefinition));
            return sourcePropertyModel;
        }

        public SourceGroupInfo GetSourceDefaultProperties(IQuantSourceDefinition sourceDefinition)
        {
            var sourceGroupInfo = new SourceGroupInfo
            {
                Group = GroupTypes.Advanced,
            };

            var sourcePropertiesFactory = new SourcePropertiesFactory(nameof(QuantProvider), sourceDefinition);

            #region Frame Colour

            // Null-conditional chain: if the wall config, frame model or wall frame colour is
            // missing, the Advanced group is returned with no properties.
            if (wallConfigService?.WallConfig?.FrameModel?.WallFrameColour != null)
            {
                // The wall colour goes into a new SourceDefaultBase under the FrameColour key.
                // That set is passed together with the definition's own Defaults, and the second
                // argument is null.
                var defaultModel = new SourceDefaultBase();
                defaultModel.Defaults[DefaultTypes.FrameColour] = new ColourPropertyDefault(wallConfigService.WallConfig.FrameModel.WallFrameColour);

                var sourcePropertyColourInfo = sourcePropertiesFactory.CreateColourDefaultInfo(
                    defaultModel,
                    null,
                    sourceDefinition.Defaults,
                    DefaultTypes.FrameColour,
                    SourcePropertyType.FrameColour,
                    SourcePropertyIcon.FrameColour,
                    false);

                sourceGroupInfo.AddSourceProperty(sourcePropertyColourInfo);
            }

            #endregion

            return sourceGroupInfo;
        }

        /// <summary>
        /// Builds one Placement group holding the instance's current frame colour. The final flag
        /// is false here and true in GetSourceLayoutProperties, which is the only difference
        /// between the two results.
        /// </summary>
        public SourcePropertyModel GetSourceInstanceProperties(IQuantSourceInstance sourceInstance)
        {
            global::Core.Utility.ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));

            var sourcePropertiesFactory = new SourcePropertiesFactory(nameof(QuantProvider), sourceInstance);
            var sourcePropertyModel = new SourcePropertyModel();

            #region Placement

            var sourceGroupInfo = new SourceGroupInfo()
            {
                Group = GroupTypes.Placement,
            };

            #region Frame Colour

            var sourcePropertyColourInfo = sourcePropertiesFactory.CreateColourInfo(
                sourceInstance.FrameColour,
                SourcePropertyType.FrameColour,
                SourcePropertyIcon.FrameColour,
                false);

            sourceGroupInfo.AddSourceProperty(sourcePropertyColourInfo);

            #endregion
            
            sourcePropertyModel.Groups.Add(sourceGroupInfo);

            #endregion

            return sourcePropertyModel;
        }

        public SourcePropertyModel GetSourceLayoutProperties(IQuantSourceInstance sourceInstance)
        {
            global::Core.Utility.ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));

            var sourcePropertiesFactory = new SourcePropertiesFactory(nameof(QuantProvider), sourceInstance);
            var sourcePropertyModel = new SourcePropertyModel();

            #region Placement

            var sourceGroupInfo = new SourceGroupInfo()
            {
                Group = GroupTypes.Placement,
            };

            // Adding the group before its property gives the same result, since the model holds a
            // reference to the group.
            sourcePropertyModel.Groups.Add(sourceGroupInfo);

            #region Frame Colour

            var sourcePropertyColourInfo = sourcePropertiesFactory.CreateColourInfo(
                sourceInstance.FrameColour,
                SourcePropertyType.FrameColour,
                SourcePropertyIcon.FrameColour,
                true);

            sourceGroupInfo.AddSourceProperty(sourcePropertyColourInfo);

            #endregion


            #endregion

            return sourcePropertyModel;
        }

        /// <summary>
        /// The as-cast turns a non-colour property into null, which matches no case. A colour
        /// property of another type fails the when clause. Either way, nothing changes.
        /// </summary>
        public void SetSourceDefinitionProperty(SourcePropertyInfo sourcePropertyInfo, IQuantSourceDefinition sourceDefinition)
        {
            switch (sourcePropertyInfo as SourcePropertyColourInfo)
            {
                #region Frame Colour

                case SourcePropertyColourInfo sourcePropertyColourInfo when sourcePropertyColourInfo.SourcePropertyType == SourcePropertyType.FrameColour:
                {
                    // Replaces an existing FrameColour default or adds one, so the key is present
                    // afterwards; a definition with no defaults gains exactly one entry.
                    if (sourceDefinition.Defaults.Defaults.ContainsKey(DefaultTypes.FrameColour))
                    {
                        sourceDefinition.Defaults.Defaults[DefaultTypes.FrameColour] = new ColourPropertyDefault(sourcePropertyColourInfo.PropertyValue);
                    }
                    else
                    {
                        sourceDefinition.Defaults.Defaults.Add(DefaultTypes.FrameColour, new ColourPropertyDefault(sourcePropertyColourInfo.PropertyValue));
                    }

                    break;
                }

                #endregion
            }
        }

        public void SetSourceInstanceProperty(SourcePropertyInfo sourcePropertyInfo, IQuantSourceInstance sourceInstance)
        {
            // Same filtering as SetSourceDefinitionProperty: only a frame-colour colour property
            // reaches the case.
            switch (sourcePropertyInfo as SourcePropertyColourInfo)
            {
                #region Frame Colour

                case SourcePropertyColourInfo sourcePropertyColourInfo when sourcePropertyColourInfo.SourcePropertyType == SourcePropertyType.FrameColour:
                {
                    sourceInstance.FrameColour = sourcePropertyColourInfo.PropertyValue;
                    // Reapplying the frame on the instance's display region pushes the new colour
                    // to what is shown.
                    displayWindowRepository.ReapplyFrame(sourceInstance.DisplayRegion);
                    break;
                }

                #endregion
            }
        }

        /// <summary>
        /// FrameColour is the only default this reset touches.
        /// </summary>
        public void ResetSourceDefaultProperties(IQuantSourceDefinition sourceDefinition)
        {
            ResetProperty(DefaultTypes.FrameColour, sourceDefinition);
        }

        /// <summary>
        /// Stores null under the key, adding the key if it is absent, rather than removing it. Code
        /// reading Defaults afterwards finds the key present with a null value.
        /// </summary>
        private void ResetProperty(DefaultTypes type, ISourceDefinition sourceDefinition)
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

        #endregion

        #endregion
    }
}
