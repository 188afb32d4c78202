/*
 * Turns SQX source definitions and running SQX stream instances into grouped property models, and
 * writes edited properties back onto them. Each public call asks the wrapper for a fresh
 * ISourcePropertiesFactory, builds typed property infos from the definition, its parent when it is
 * a child, the provider configuration or the live stream, and adds them to SourceGroupInfo groups.
 * The setter methods go the other way: they match the runtime type and SourcePropertyType of an
 * incoming info and either update the definition's Defaults dictionary and fields or push the
 * value into the live stream. The WDDM flag is read once at construction, while the licence dongle
 * type is queried on every call; together they decide whether gamma and linearise properties are
 * offered or stored. Native SQX calls can throw SqxComponentException, and several paths catch
 * only the unsupported error code, so other codes still reach the caller.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using Core.Utility;
using NativeAPIs.ManagedSqx.Enums;
using NativeAPIs.Shared;
using Server.Domain.Enums;
using Server.Domain.Models.Defaults.DefaultModel;
using Server.Domain.Models.Defaults.PropertyModel;
using Server.Domain.Models.Sources.Definitions;
using Server.Provider.SQX.Models;
using Server.Provider.Utility;
using Server.Provider.Utility.Helpers;
using Server.Provider.Utility.Interfaces;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SourceProperties;
using Shared.Data.Enums;
using Shared.Licensing.Interface;
using Shared.Sources.Models;
using Shared.Sources.Services;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Core.Interface.Services;
using Diagnostics.Logging;
using NativeAPIs.ManagedSqx;
using NativeAPIs.SQXEasy;

namespace Server.Provider.SQX
{
    /// <summary>
    /// SQX implementation of the generic property factory interface; every field is readonly and
    /// set in the constructor, so calls share no mutable state of their own.
    /// </summary>
    public class SqxProviderSourcePropertyFactory : IProviderSourcePropertyFactory<ISqxSourceDefinition, ISqxSourceInstance>
    {
        private static readonly NLog.ILogger Logger = NLog.LogManager.GetCurrentClassLogger();
        private readonly ICroppingService croppingService;
        private readonly IDisplayWindowRepository displayWindowRepository;
        private readonly ILicensing licensing;
        private readonly IProviderConfigurationService providerConfigurationService;
        private readonly ISourcePropertiesFactoryWrapper propertiesFactoryWrapper;
        private readonly IWallConfigService wallConfigService;
        /// <summary>
        /// Captured once from the display driver check; both GetSourceDefaultProperties and
        /// SetSourceDefinitionProperty use it to gate the gamma and linearise defaults, so a driver
        /// change after construction is not seen.
        /// </summary>
        private readonly bool isWddm;
        /// <summary>
        /// Shared range metadata (0 to 5000, default 1000) passed to every instance-level jitter
        /// and cache range built by AddJitter and AddCaching; the definition-level defaults build
        /// their own equal metadata inline, so changing this one leaves those untouched.
        /// </summary>
        private readonly PropertyMetaDataInt hardcodedJitterAndCacheMetaData = new PropertyMetaDataInt
        {
            Default = 1000,
            Maximum = 5000,
            Minimum = 0
        };
        /// <summary>
        /// The display driver check is only queried here for its IsWddm value and is not kept; the
        /// other dependencies are stored for later calls.
        /// </summary>
        public SqxProviderSourcePropertyFactory(
            ICroppingService croppingService,
            IDisplayWindowRepository displayWindowRepository,
            IDisplayDriverCheck displayDriverCheck,
            ILicensing licensing,
            IProviderConfigurationService providerConfigurationService,
            ISourcePropertiesFactoryWrapper propertiesFactoryWrapper,
            IWallConfigService wallConfigService)
        {
            this.croppingService = croppingService;
            this.displayWindowRepository = displayWindowRepository;
            this.licensing = licensing;
            this.providerConfigurationService = providerConfigurationService;
            this.propertiesFactoryWrapper = propertiesFactoryWrapper;
            this.wallConfigService = wallConfigService;
            isWddm = displayDriverCheck.IsWddm;
        }

        /// <summary>
        /// Builds the ProviderDefaults group; each default info is resolved from three layers
        /// passed in order: provider configuration defaults, the parent definition's defaults (null
        /// for a non-child), and this definition's own defaults.
        /// </summary>
        public SourceGroupInfo GetSourceDefaultProperties(ISqxSourceDefinition sourceDefinition)
        {
            // Configuration is fetched on each call, so a changed provider configuration shows up
            // the next time defaults are built.
            var providerConfig = providerConfigurationService.GetConfiguration<SqxProviderConfig>();

            var providerPropertyGroup = new SourceGroupInfo() { Group = SourceGroupInfo.GroupTypes.ProviderDefaults };

            ISourcePropertiesFactory propertiesFactory = propertiesFactoryWrapper.CreateFactory("SqxProvider", sourceDefinition);
            // Null unless the definition is a child, which makes every
            // child?.ParentSourceDefinition.Defaults argument below pass null for the parent
            // layer.
            var child = sourceDefinition as SqxChildSourceDefinition;

            // Audio
            SourcePropertyBoolInfo audioProperty = propertiesFactory.CreateBoolDefaultInfo(
                providerConfig.ProviderDefaults,
                child?.ParentSourceDefinition.Defaults,
                sourceDefinition.Defaults,
                Domain.Models.Defaults.Enum.DefaultTypes.AudioDefaultEnabled,
                SourcePropertyType.PreserveAspectRatio,
                SourcePropertyIcon.PreserveAspectRatio);
            // The audio default is stored under AudioDefaultEnabled but carries the
            // PreserveAspectRatio type and icon; SetSourceDefinitionProperty maps a
            // PreserveAspectRatio bool back to AudioDefaultEnabled, so both ends must be changed
            // together.
            providerPropertyGroup.AddSourceProperty(audioProperty);

            // Jitter (for RTSP sources)
            if (sourceDefinition.IsRtsp)
            {
                // Jitter is offered only for RTSP definitions, with a 0 to 5000 range and 1000 as
                // the default when no layer holds a value.
                var jitterProperty = propertiesFactory.CreateRangeDefaultInfo(
                    providerConfig.ProviderDefaults,
                    child?.ParentSourceDefinition.Defaults,
                    sourceDefinition.Defaults,
                    Domain.Models.Defaults.Enum.DefaultTypes.NetworkJitter,
                    new PropertyMetaDataInt()
                    {
                        Minimum = 0,
                        Maximum = 5000,
                        Default = 1000
                    },
                    SourcePropertyType.Jitter,
                    SourcePropertyIcon.Jitter);

                providerPropertyGroup.AddSourceProperty(jitterProperty);
            }

            // Caching is offered for every definition, RTSP or not, with the same 0 to 5000 range
            // and default of 1000 as jitter.
            var cachingProperty = propertiesFactory.CreateRangeDefaultInfo(
                providerConfig.ProviderDefaults,
                child?.ParentSourceDefinition.Defaults,
                sourceDefinition.Defaults,
                Domain.Models.Defaults.Enum.DefaultTypes.CachingMilliseconds,
                new PropertyMetaDataInt()
                {
                    Minimum = 0,
                    Maximum = 5000,
                    Default = 1000
                },
                SourcePropertyType.Cache,
                SourcePropertyIcon.Cache);

            providerPropertyGroup.AddSourceProperty(cachingProperty);

            if (isWddm)
            {
                // Gamma and linearise are added only when the driver is WDDM and the dongle is not
                // SqxBasicDuo; SetSourceDefinitionProperty applies the same pair of checks before
                // storing them.
                if (licensing.GetDongleType() != DongleType.SqxBasicDuo) // Typical colour correction not supported on duo
                {
                    // More "Sophisticated" colour correction levels
                    var gammaProperty = propertiesFactory.CreateColourDefaultInfo(
                        providerConfig.ProviderDefaults,
                        child?.ParentSourceDefinition.Defaults,
                        sourceDefinition.Defaults,
                        Domain.Models.Defaults.Enum.DefaultTypes.Gamma,
                        SourcePropertyType.GridSizedColour,
                        SourcePropertyIcon.Contrast, true);

                    var lineariseProperty = propertiesFactory.CreateColourDefaultInfo(
                        providerConfig.ProviderDefaults,
                        child?.ParentSourceDefinition.Defaults,
                        sourceDefinition.Defaults,
                        Domain.Models.Defaults.Enum.DefaultTypes.Linearise,
                        SourcePropertyType.Linearise,
                        SourcePropertyIcon.Linearise, true);

                    // Gamma goes in before linearise, which sets their order in the group.
                    providerPropertyGroup.AddSourceProperty(gammaProperty);
                    providerPropertyGroup.AddSourceProperty(lineariseProperty);
                }
            }

            // Wall Frame default colour
            if (wallConfigService?.WallConfig?.FrameModel?.WallFrameColour != null)
            {
                // A fresh defaults object holding only the wall frame colour becomes the first
                // layer, and the parent layer is passed as null, so the frame colour falls back to
                // the wall configuration instead of provider or parent defaults.
                var sourceDefaults = new SqxSourceDefaults(true);
                sourceDefaults.Defaults[Domain.Models.Defaults.Enum.DefaultTypes.FrameColour] =
                    new ColourPropertyDefault(wallConfigService.WallConfig.FrameModel.WallFrameColour);

                var frameColourProperty = propertiesFactory.CreateColourDefaultInfo(
                    sourceDefaults,
                    null,
                    sourceDefinition.Defaults,
                    Domain.Models.Defaults.Enum.DefaultTypes.FrameColour,
                    SourcePropertyType.FrameColour,
                    SourcePropertyIcon.FrameColour, false);

                providerPropertyGroup.AddSourceProperty(frameColourProperty);
            }

            // Sync mode
            var syncModeProperty = propertiesFactory.CreateEnumDefaultInfo<SqxSyncMode>(
                providerConfig.ProviderDefaults,
                child?.ParentSourceDefinition.Defaults,
                sourceDefinition.Defaults,
                Domain.Models.Defaults.Enum.DefaultTypes.SyncMode,
                SourcePropertyType.SqxSyncMode,
                SourcePropertyIcon.SyncMode);

            // The sync mode default closes the group; SetSourceDefinitionProperty stores edits to
            // it under DefaultTypes.SyncMode.
            providerPropertyGroup.AddSourceProperty(syncModeProperty);

            // This group is also appended as the last group by GetSourceLayoutProperties.
            return providerPropertyGroup;
        }

        /// <summary>
        /// Returns a single General group that holds only the transport protocol, built by the
        /// shared helper below.
        /// </summary>
        public SourcePropertyModel GetSourceDefinitionDefaultProperties(ISqxSourceDefinition sourceDefinition)
        {
            var model = new SourcePropertyModel();

            var defaultsGroup = new SourceGroupInfo { Group = SourceGroupInfo.GroupTypes.General };

            AddSourceDefinitionDefaultProperties(sourceDefinition, defaultsGroup);

            model.Groups.Add(defaultsGroup);

            return model;
        }

        /// <summary>
        /// Shared by GetSourceDefinitionDefaultProperties and, for RTSP definitions,
        /// GetSourceDefinitionProperties; it creates its own factory rather than reusing the
        /// caller's.
        /// </summary>
        private void AddSourceDefinitionDefaultProperties(ISqxSourceDefinition sourceDefinition, SourceGroupInfo defaultsGroup)
        {
            ISourcePropertiesFactory propertiesFactory = propertiesFactoryWrapper.CreateFactory("SqxProvider", sourceDefinition);
            var child = sourceDefinition as SqxChildSourceDefinition;

            // Transport Protocol
            var protocolProperty = propertiesFactory.CreateEnumInfo(
                sourceDefinition.TransportProtocol,
                SourcePropertyType.TransportProtocol,
                SourcePropertyIcon.network);

            // A child definition can never edit its protocol, and neither can a read-only one.
            protocolProperty.IsReadOnly = sourceDefinition.IsReadOnly || child != null;

            defaultsGroup.AddSourceProperty(protocolProperty);
        }

        /// <summary>
        /// Builds the General group in a fixed order: name, URI, crop for children, authentication,
        /// media location, encryption, and the transport protocol for RTSP definitions.
        /// </summary>
        public SourcePropertyModel GetSourceDefinitionProperties(ISqxSourceDefinition sourceDefinition)
        {
            // Fails before any factory is created when the definition is null.
            ValueGuard.ThrowIfNull(sourceDefinition, "sourceDefinition");
            ISourcePropertiesFactory propertiesFactory = propertiesFactoryWrapper.CreateFactory("SqxProvider", sourceDefinition);

            var model = new SourcePropertyModel();

            var providerPropertyGroup = new SourceGroupInfo() { Group = SourceGroupInfo.GroupTypes.General };

            var child = sourceDefinition as SqxChildSourceDefinition;

            // Name
            var nameProperty = propertiesFactory.CreateStringInfo(
                sourceDefinition.Name,
                SourcePropertyType.String,
                SourcePropertyIcon.Source);

            // The name stays editable unless the definition is read-only and has no file path; for
            // example, a read-only definition with a file path still allows renaming.
            nameProperty.IsReadOnly = sourceDefinition.Filepath == null && sourceDefinition.IsReadOnly;
            providerPropertyGroup.AddSourceProperty(nameProperty);

            // Uri
            var uriProperty = propertiesFactory.CreateStringInfo(
                sourceDefinition.Uri.AbsoluteUri,
                SourcePropertyType.URL,
                SourcePropertyIcon.URL);

            // Like the protocol, the URI is locked for read-only definitions and for every child.
            uriProperty.IsReadOnly = sourceDefinition.IsReadOnly || child != null;

            providerPropertyGroup.AddSourceProperty(uriProperty);

            // Crop
            if (child != null)
            {
                // Only children carry a crop rectangle, and it is left editable here.
                var cropProperty = propertiesFactory.CreateRectangleInfo(
                    child.Crop,
                    SourcePropertyType.Rectangle,
                    SourcePropertyIcon.CropDimensions);

                providerPropertyGroup.AddSourceProperty(cropProperty);
            }

            // Username and Password

            SourcePropertyAuthenticationInfo authInfo = propertiesFactory.CreateAuthenticationInfo(
                sourceDefinition.Username,
                !ValueGuard.IsNullOrEmpty(sourceDefinition.Password),
                SourcePropertyType.Authentication);

            // The password is passed only as a flag telling whether one is set, never as its
            // value; children and read-only definitions cannot edit credentials.
            authInfo.IsReadOnly = sourceDefinition.IsReadOnly || child != null;

            providerPropertyGroup.AddSourceProperty(authInfo);

            // Media Location
            var mediaLocationProperty = propertiesFactory.GetSourceMediaLocationProperty(sourceDefinition);

            // The media location property is produced entirely by the factory from the definition.
            providerPropertyGroup.AddSourceProperty(mediaLocationProperty);

            // Encrypion mode
            SourcePropertyEncryptionInfo encryptionInfo = propertiesFactory.CreateEncryptionInfo(
                sourceDefinition.EncryptionMode,
                !ValueGuard.IsNullOrEmpty(sourceDefinition.EncryptionKey),
                SourcePropertyType.Encryption);

            // The encryption key, like the password, is exposed only as a has-key flag.
            providerPropertyGroup.AddSourceProperty(encryptionInfo);

            if (sourceDefinition.IsRtsp)
            {
                // RTSP definitions get the transport protocol appended into this same General
                // group rather than a separate one.
                AddSourceDefinitionDefaultProperties(sourceDefinition, providerPropertyGroup);
            }

            model.Groups.Add(providerPropertyGroup);

            return model;
        }

        /// <summary>
        /// Applies one edited property to a definition by testing a chain of independent type and
        /// SourcePropertyType patterns; only the colour and sync-mode branches return early, and
        /// the others simply fall through to the remaining tests.
        /// </summary>
        public void SetSourceDefinitionProperty(SourcePropertyInfo sourcePropertyInfo, ISqxSourceDefinition sourceDefinition)
        {
            if (sourcePropertyInfo is SourcePropertyStringInfo sourceProperty)
            {
                switch (sourceProperty.SourcePropertyType)
                {
                    case SourcePropertyType.URL:

                        try
                        {
                            // An unparsable URL is logged and the previous Uri is kept, but the
                            // RTSP check below still runs against whatever Uri remains.
                            sourceDefinition.Uri = new Uri(sourceProperty.PropertyValue);
                        }
                        catch (UriFormatException ex)
                        {
                            NativeDiagnostics.Log("Failed to set URI for SQX source " + sourceDefinition.Name + " - " + ex.Message);
                        }

                        // A non-RTSP URI resets the transport protocol to Unknown, so changing a
                        // source away from RTSP drops any protocol chosen earlier.
                        if (!sourceDefinition.IsRtsp)
                        {
                            sourceDefinition.TransportProtocol = Server.Domain.Enums.NetworkTransportProtocol.Unknown;
                        }

                        break;

                    // The on-demand URI is replaced the same way, and on a parse failure the old
                    // value is kept and the failure is logged.
                    case SourcePropertyType.OnDemandURL:

                        try
                        {
                            sourceDefinition.OnDemandUri = new Uri(sourceProperty.PropertyValue);
                        }
                        catch (UriFormatException ex)
                        {
                            NativeDiagnostics.Log("Failed to set On Demand URI for SQX source " + sourceDefinition.Name + " - " + ex.Message);
                        }

                        break;
                }
            }

            if (sourcePropertyInfo is SourcePropertyEncryptionInfo encryptionInfo)
            {
                // Enum.TryParse accepts numeric strings that match no named member, so IsDefined
                // is also checked; for example "99" parses but fails IsDefined and stores None.
                if (Enum.TryParse(encryptionInfo.PropertyValue.ToString(), out AesEncryptionMode mode) && Enum.IsDefined(typeof(AesEncryptionMode), mode))
                {
                    sourceDefinition.EncryptionMode = mode;
                }
                else
                {
                    sourceDefinition.EncryptionMode = AesEncryptionMode.None;
                }

                // The key is replaced only when a non-empty password arrives; an empty one clears
                // the key only when the parsed mode is None, so changing between modes without
                // retyping keeps the stored key.
                if (!ValueGuard.IsNullOrEmpty(encryptionInfo.Password))
                {
                    sourceDefinition.EncryptionKey = encryptionInfo.Password;
                }
                else if (mode == AesEncryptionMode.None)
                {
                    sourceDefinition.EncryptionKey = string.Empty;
                }
            }

            if (sourcePropertyInfo is SourcePropertyAuthenticationInfo authInfo)
            {
                // A username with an empty password updates only the username and keeps the stored
                // password; every other combination overwrites both, so an empty username with an
                // empty password clears both.
                if(!ValueGuard.IsNullOrEmpty(authInfo.Username) && ValueGuard.IsNullOrEmpty(authInfo.Password))
                {
                    sourceDefinition.Username = authInfo.Username;
                }
                else
                {
                    sourceDefinition.Password = authInfo.Password;
                    sourceDefinition.Username = authInfo.Username;
                }
            }

            if (sourcePropertyInfo is SourcePropertyEnumInfo enumProperty &&
                enumProperty.SourcePropertyType == SourcePropertyType.TransportProtocol)
            {
                // An unparsable protocol is logged and the current protocol is left as it is.
                if (Enum.TryParse(enumProperty.PropertyValue.ToString(), out Server.Domain.Enums.NetworkTransportProtocol transportProtocol))
                {
                    sourceDefinition.TransportProtocol = transportProtocol;
                }
                else
                {
                    NativeDiagnostics.Log("Invalid NetworkTransportProtocol for SQX source " + sourceDefinition.Name);
                }
            }

            // Source Defaults
            if (sourcePropertyInfo is SourcePropertyRangeInfo rangeInfo &&
                rangeInfo.SourcePropertyType == SourcePropertyType.Cache &&
                rangeInfo.IsSourceDefault)
            {
                // Stored only when the info is flagged as a source default; the ContainsKey and
                // Add pair inserts or replaces the entry, and the same pattern is used for each
                // default below.
                if (sourceDefinition.Defaults.Defaults.ContainsKey(Domain.Models.Defaults.Enum.DefaultTypes.CachingMilliseconds))
                {
                    sourceDefinition.Defaults.Defaults[Domain.Models.Defaults.Enum.DefaultTypes.CachingMilliseconds] = new IntPropertyDefault(rangeInfo.PropertyValue);
                }
                else
                {
                    sourceDefinition.Defaults.Defaults.Add(
                        Domain.Models.Defaults.Enum.DefaultTypes.CachingMilliseconds,
                        new IntPropertyDefault(rangeInfo.PropertyValue));
                }
            }

            if (sourcePropertyInfo is SourcePropertyRangeInfo rangeInfoJitter &&
                rangeInfoJitter.SourcePropertyType == SourcePropertyType.Jitter &&
                sourceDefinition.IsRtsp &&
                rangeInfoJitter.IsSourceDefault)
            {
                // Jitter defaults are stored only for RTSP definitions, matching the condition
                // under which GetSourceDefaultProperties offers them.
                if (sourceDefinition.Defaults.Defaults.ContainsKey(Domain.Models.Defaults.Enum.DefaultTypes.NetworkJitter))
                {
                    sourceDefinition.Defaults.Defaults[Domain.Models.Defaults.Enum.DefaultTypes.NetworkJitter] = new IntPropertyDefault(rangeInfoJitter.PropertyValue);
                }
                else
                {
                    sourceDefinition.Defaults.Defaults.Add(Domain.Models.Defaults.Enum.DefaultTypes.NetworkJitter, new IntPropertyDefault(rangeInfoJitter.PropertyValue));
                }
            }

            if (sourcePropertyInfo is SourcePropertyBoolInfo boolInfo &&
                boolInfo.SourcePropertyType == SourcePropertyType.PreserveAspectRatio)
            {
                // Unlike the range and colour branches, this one does not check IsSourceDefault,
                // so any PreserveAspectRatio bool sent here is stored as the audio default.
                if (sourceDefinition.Defaults.Defaults.ContainsKey(Domain.Models.Defaults.Enum.DefaultTypes.AudioDefaultEnabled))
                {
                    sourceDefinition.Defaults.Defaults[Domain.Models.Defaults.Enum.DefaultTypes.AudioDefaultEnabled] = new BoolPropertyDefault(boolInfo.PropertyValue);
                }
                else
                {
                    sourceDefinition.Defaults.Defaults.Add(Domain.Models.Defaults.Enum.DefaultTypes.AudioDefaultEnabled, new BoolPropertyDefault(boolInfo.PropertyValue));
                }
            }

            if (sourcePropertyInfo is SourcePropertyColourInfo colourInfo &&
                colourInfo.IsSourceDefault)
            {
                // When the WDDM or dongle check fails, gamma and linearise edits are silently
                // ignored, because only the frame colour test below remains.
                if (licensing.GetDongleType() != DongleType.SqxBasicDuo && isWddm)
                {
                    if (colourInfo.SourcePropertyType == SourcePropertyType.GridSizedColour)
                    {
                        if (sourceDefinition.Defaults.Defaults.ContainsKey(Domain.Models.Defaults.Enum.DefaultTypes.Gamma))
                        {
                            sourceDefinition.Defaults.Defaults[Domain.Models.Defaults.Enum.DefaultTypes.Gamma] = new ColourPropertyDefault(colourInfo.PropertyValue);
                        }
                        else
                        {
                            sourceDefinition.Defaults.Defaults.Add(Domain.Models.Defaults.Enum.DefaultTypes.Gamma, new ColourPropertyDefault(colourInfo.PropertyValue));
                        }
                        // The return stops a gamma edit from reaching the frame colour test and
                        // the later blocks.
                        return;
                    }

                    if (colourInfo.SourcePropertyType == SourcePropertyType.Linearise)
                    {
                        if (sourceDefinition.Defaults.Defaults.ContainsKey(Domain.Models.Defaults.Enum.DefaultTypes.Linearise))
                        {
                            sourceDefinition.Defaults.Defaults[Domain.Models.Defaults.Enum.DefaultTypes.Linearise] = new ColourPropertyDefault(colourInfo.PropertyValue);
                        }
                        else
                        {
                            sourceDefinition.Defaults.Defaults.Add(Domain.Models.Defaults.Enum.DefaultTypes.Linearise, new ColourPropertyDefault(colourInfo.PropertyValue));
                        }
                        return;
                    }
                }

                // Frame colour is stored whatever the licence and driver state are.
                if (colourInfo.SourcePropertyType == SourcePropertyType.FrameColour)
                {
                    if (sourceDefinition.Defaults.Defaults.ContainsKey(Domain.Models.Defaults.Enum.DefaultTypes.FrameColour))
                    {
                        sourceDefinition.Defaults.Defaults[Domain.Models.Defaults.Enum.DefaultTypes.FrameColour] = new ColourPropertyDefault(colourInfo.PropertyValue);
                    }
                    else
                    {
                        sourceDefinition.Defaults.Defaults.Add(Domain.Models.Defaults.Enum.DefaultTypes.FrameColour, new ColourPropertyDefault(colourInfo.PropertyValue));
                    }
                    return;
                }
            }

            if (sourcePropertyInfo is SourcePropertyEnumInfo enumSync &&
                enumSync.SourcePropertyType == SourcePropertyType.SqxSyncMode)
            {
                // An unparsable value is stored as SqxSyncMode.Invalid rather than rejected.
                if (!Enum.TryParse(enumSync.PropertyValue.ToString(), out SqxSyncMode mode))
                {
                    mode = SqxSyncMode.Invalid;
                }
                if (sourceDefinition.Defaults.Defaults.ContainsKey(Domain.Models.Defaults.Enum.DefaultTypes.SyncMode))
                {
                    sourceDefinition.Defaults.Defaults[Domain.Models.Defaults.Enum.DefaultTypes.SyncMode] = new EnumPropertyDefault(mode);
                }
                else
                {
                    sourceDefinition.Defaults.Defaults.Add(Domain.Models.Defaults.Enum.DefaultTypes.SyncMode, new EnumPropertyDefault(mode));
                }
            }
        }

        /// <summary>
        /// Builds the Instance group from the live stream: resolution, cropping state for children,
        /// refresh rate, aspect ratio lock, jitter and caching, on-demand status, audio sync mode
        /// and frame colour, in that order.
        /// </summary>
        public SourcePropertyModel GetSourceInstanceProperties(ISqxSourceInstance sourceInstance)
        {
            ValueGuard.ThrowIfNull(sourceInstance, "sourceInstance");
            ISourcePropertiesFactory propertiesFactory = propertiesFactoryWrapper.CreateFactory("SqxProvider", sourceInstance);

            var model = new SourcePropertyModel();

            // Properties
            var providerPropertyGroup = new SourceGroupInfo() { Group = SourceGroupInfo.GroupTypes.Instance };

            var dimensionProperty = GetStreamSizeProperty(sourceInstance, propertiesFactory);
            providerPropertyGroup.AddSourceProperty(dimensionProperty);

            var child = sourceInstance.SourceDefinition as SqxChildSourceDefinition;

            if (child != null)
            {
                // Casting SqxStream to IWindowContentStream assumes the stream implements that
                // interface; a stream that does not would throw InvalidCastException here.
                Size nativeResolution = ((IWindowContentStream)sourceInstance.SqxStream).GetResolution();
                Size cropDef = ((IWindowContentStream)sourceInstance.SqxStream).GetCroppedResolution();
                Rectangle minimumCrop = sourceInstance.SqxStream.CroppingMinimum;

                // The child's crop is snapped using the stream's minimum crop size as the step,
                // giving the resolution the stream is expected to report.
                Rectangle correctedCroppingExpected = croppingService.CorrectRectToStepSize(child.Crop, new Size(minimumCrop.Width, minimumCrop.Height));
         
                CroppingState cropState;
                // When the reported cropped size equals the expected size the state is Uncropped;
                // otherwise it is ParentCropped if the native resolution still equals the child's
                // recorded original size, else ChildCropped.
                if (cropDef != new Size(correctedCroppingExpected.Width, correctedCroppingExpected.Height))
                {
                    cropState = nativeResolution == child.OriginalSourceSize ? CroppingState.ParentCropped : CroppingState.ChildCropped;
                }
                else
                {
                    cropState = CroppingState.Uncropped;
                }

                var croppingInfo = propertiesFactory.CreateCroppingInfo(
                    child.ParentSourceDefinition.Name,
                    cropState,
                    SourcePropertyType.Cropping,
                    SourcePropertyIcon.BrokenCrop);

                // The cropping state is informational and can never be edited.
                croppingInfo.IsReadOnly = true;

                providerPropertyGroup.Properties.Add(croppingInfo);
            }

            // Refresh Rate
            var fpsProperty = GetStreamRefreshRateProperty(sourceInstance, propertiesFactory);

            // The refresh rate is read-only and falls back to 0 when it cannot be read.
            providerPropertyGroup.AddSourceProperty(fpsProperty); 

            // Resize alignment
            var aspectRatioProperty = propertiesFactory.CreateBoolInfo(
                    ((IWindowContentStream)sourceInstance.SqxStream).IsAspectRatioLocked,
                    SourcePropertyType.PreserveAspectRatio,
                    SourcePropertyIcon.PreserveAspectRatio);

            providerPropertyGroup.AddSourceProperty(aspectRatioProperty);

            try
            {
                // Jitter and Caching
                if (sourceInstance.SourceDefinition is SqxChildSourceDefinition childDefinition && childDefinition.IsRtsp)
                {
                    AddJitter(sourceInstance, propertiesFactory, providerPropertyGroup);
                }
                else if (((ISqxSourceDefinition)sourceInstance.SourceDefinition).IsRtsp)
                {
                    AddJitter(sourceInstance, propertiesFactory, providerPropertyGroup);
                }

                // Jitter and caching share one try block, so an unsupported error from jitter also
                // skips caching; other SQX error codes propagate to the caller.
                AddCaching(sourceInstance, propertiesFactory, providerPropertyGroup);
            }
            catch (SqxComponentException ex) when (ex.ErrorCode == (int)SqxErrorCode.SQXERROR_UNSUPPORTED)
            {
                NativeDiagnostics.Exception(ex, "GetSourceInstanceProperties");
            }

            var sourceDefinition = (ISqxSourceDefinition)sourceInstance.SourceDefinition;

            // On Demand Uri
            if (sourceDefinition.OnDemandUri != null && !string.IsNullOrEmpty(sourceDefinition.OnDemandUri.AbsoluteUri))
            {
                // Live stream is tested first, so when the live and on-demand URIs normalise to
                // the same address the status is LiveStream; no match gives Other.
                Domain.Enums.StreamUrlType onDemandEnumValue = Domain.Enums.StreamUrlType.Other;

                if (sourceInstance.SqxStream.Address.ToString() == StripRougeSlashOutOfUri(sourceDefinition.FullUri).ToString())
                {
                    onDemandEnumValue = Domain.Enums.StreamUrlType.LiveStream;
                }
                else if (sourceInstance.SqxStream.Address.ToString() == StripRougeSlashOutOfUri(sourceDefinition.FullOnDemandUri).ToString())
                {
                    onDemandEnumValue = Domain.Enums.StreamUrlType.VideoOnDemandStream;
                }

                var onDemandInfo = propertiesFactory.CreateEnumInfo(
                    onDemandEnumValue,
                    SourcePropertyType.OnDemandStatus,
                    SourcePropertyIcon.OnDemandStatus);

                // Shown as read-only status and flagged not to appear in the WC client.
                onDemandInfo.DisplayInWcClient = false;
                onDemandInfo.IsReadOnly = true;

                providerPropertyGroup.AddSourceProperty(onDemandInfo);
            }

            // get Audio Sync Mode
            try
            {
                // Reading the sync mode can throw for unsupported streams; the error is logged and
                // the property is left out, while the rest of the model is still built.
                ISqxAudioSyncMode audsyncmode = sourceInstance.SqxStream.AudioSyncMode;

                var sqxmodeProperty = propertiesFactory.CreateEnumInfo(
                    audsyncmode.Value,
                    SourcePropertyType.SqxSyncMode,
                    SourcePropertyIcon.SyncMode);

                providerPropertyGroup.AddSourceProperty(sqxmodeProperty);
            }
            catch (SqxComponentException ex) when (ex.ErrorCode == (int)SqxErrorCode.SQXERROR_UNSUPPORTED)
            {
                Logger.Error(ex, "Failed to get audio sync mode for source '{Source}'", sourceInstance.SourceDefinition.Identity);
            }

            // Wall Frame Colour
            var frameColourInfo = propertiesFactory.CreateColourInfo(
                    sourceInstance.FrameColour,
                    SourcePropertyType.FrameColour,
                    SourcePropertyIcon.FrameColour,
                    false);
            // Frame colour is read from the instance and is always the last property in the group.
            providerPropertyGroup.AddSourceProperty(frameColourInfo);
            model.Groups.Add(providerPropertyGroup);

            return model;
        }

        private static Uri StripRougeSlashOutOfUri(Uri sourceDefinitionUri)
        {
            // This function is required due to setting the On Demand uri in an SQX source
            // on a server you shouldnt have to modify the Uri so there were some issues
            // surrounding the strictness of uri format, this function was made to stop
            // comparing On Demand mode against Live mode if the Uri is a duplicate because
            // of the On Demand being appended to the main uri instead of overriding.

            // example: sourceDefinition.Uri = 'file://media/cripted.mp4'
            // example: sourceDefinition.OnDemandUri = 'file://ondemand.mp4'

            // this would result in sourceDefinition.Uri() being 'file://media/cripted.mp4ondemand.mp4'

            // if SQX didnt adhere so strictly to uri schema we could fix this.
            // also stops us from doing custom sub-protocols with Uri such as 'akamai'
            if (sourceDefinitionUri.AbsoluteUri.StartsWith("file://"))
            {
                return sourceDefinitionUri;
            }
            // fixes 'http://media///url' to 'http://media/url'
            // if you dont do this the uri wont match SQX .... strictness.
            return new Uri(sourceDefinitionUri.AbsoluteUri.Replace("///", "//"));
        }

        /// <summary>
        /// Returns up to three groups in order: a General group with the on-demand URL when the
        /// definition is a SqxSourceDefinition that has one, the Instance group, then the
        /// ProviderDefaults group.
        /// </summary>
        public SourcePropertyModel GetSourceLayoutProperties(ISqxSourceInstance sourceInstance)
        {
            ValueGuard.ThrowIfNull(sourceInstance, "sourceInstance");

            ISourcePropertiesFactory propertiesFactory = propertiesFactoryWrapper.CreateFactory("SqxProvider", sourceInstance);

            var model = new SourcePropertyModel();

            // Defaults are built first, so an exception there stops the whole model from being
            // produced.
            var defaults = GetSourceDefaultProperties((ISqxSourceDefinition)sourceInstance.SourceDefinition);

            var source = sourceInstance.SourceDefinition as SqxSourceDefinition;

            if (source != null)
            {
                // A null OnDemandUri yields a null string through ?. and counts as whitespace, so
                // no on-demand group is added.
                if (!string.IsNullOrWhiteSpace(source.OnDemandUri?.ToString()))
                {
                    var hasOnDemandUriGroup = new SourceGroupInfo() { Group = SourceGroupInfo.GroupTypes.General };

                    var onDemandUriInfo = propertiesFactory.CreateStringInfo(
                        source.OnDemandUri.AbsoluteUri,
                        SourcePropertyType.OnDemandURL,
                        SourcePropertyIcon.URL);

                    hasOnDemandUriGroup.AddSourceProperty(onDemandUriInfo);

                    model.Groups.Add(hasOnDemandUriGroup);
                }
            }

            var instanceGroup = new SourceGroupInfo() { Group = SourceGroupInfo.GroupTypes.Instance };

            var aspectRatioProperty = propertiesFactory.CreateBoolInfo(
                 ((IWindowContentStream)sourceInstance.SqxStream).IsAspectRatioLocked,
                 SourcePropertyType.PreserveAspectRatio,
                 SourcePropertyIcon.PreserveAspectRatio);

            instanceGroup.AddSourceProperty(aspectRatioProperty);

            // The metadata is used only as a presence check; the ranges themselves come from the
            // hardcoded metadata.
            var metaData = sourceInstance.SqxStream.GetPropertiesMetaData();

            try
            {
                // Jitter and cache are added only when the stream reports metadata for both;
                // GetSourceInstanceProperties makes no such check.
                if (metaData?.Jitter != null && metaData.Cache != null)
                {
                    // Jitter and Caching
                    if (sourceInstance.SourceDefinition is SqxChildSourceDefinition childDefinition && childDefinition.IsRtsp)
                    {
                        AddJitter(sourceInstance, propertiesFactory, instanceGroup);
                    }
                    else if (((ISqxSourceDefinition)sourceInstance.SourceDefinition).IsRtsp)
                    {
                        AddJitter(sourceInstance, propertiesFactory, instanceGroup);
                    }

                    AddCaching(sourceInstance, propertiesFactory, instanceGroup);
                }
            }
            catch (SqxComponentException ex) when (ex.ErrorCode == (int)SqxErrorCode.SQXERROR_UNSUPPORTED)
            {
                NativeDiagnostics.Exception(ex, "GetSourceLayoutProperties");
            }

            // Audio state is taken from the instance, not from the AudioDefaultEnabled default.
            bool initialAudioState = sourceInstance.IsAudioEnabled;

            var audioInfo = propertiesFactory.CreateBoolInfo(initialAudioState, SourcePropertyType.AudioEnabled, SourcePropertyIcon.AudioEnabled);
            instanceGroup.AddSourceProperty(audioInfo);

            var frameColourInfo = propertiesFactory.CreateColourInfo(
                sourceInstance.FrameColour,
                SourcePropertyType.FrameColour,
                SourcePropertyIcon.FrameColour,
                true);

            // Unlike GetSourceInstanceProperties, the frame colour here is built with true as its
            // final argument.
            instanceGroup.AddSourceProperty(frameColourInfo);
      
            model.Groups.Add(instanceGroup);

            model.Groups.Add(defaults);

            return model;
        }


        /// <summary>
        /// Pushes one edited property into the live stream or instance; the aspect ratio, frame
        /// colour and sync mode branches return at once, while the range and audio branches fall
        /// through to later tests that cannot match.
        /// </summary>
        public void SetSourceInstanceProperty(SourcePropertyInfo sourcePropertyInfo, ISqxSourceInstance sourceInstance)
        {
            if (sourcePropertyInfo is SourcePropertyBoolInfo sourcePropertyBoolInfo)
            {
                if(sourcePropertyBoolInfo.SourcePropertyType == SourcePropertyType.PreserveAspectRatio)
                {
                    ((IWindowContentStream) sourceInstance.SqxStream).IsAspectRatioLocked = sourcePropertyBoolInfo.PropertyValue;
                    // Returning here stops the PreserveAspectRatio bool from reaching the audio
                    // branch, which also matches bool infos.
                    return;
                }
            }

            if (sourcePropertyInfo is SourcePropertyRangeInfo rangeInfo)
            {
                // Jitter is set only when the definition is a SqxSourceDefinition whose URI is
                // RTSP; other definitions drop the edit without logging.
                if (rangeInfo.SourcePropertyType == SourcePropertyType.Jitter &&
                    sourceInstance.SourceDefinition is SqxSourceDefinition sourceDefinition &&
                    sourceDefinition.IsRtsp)
                {
                    try
                    {
                        // Only the unsupported error code is caught and logged; any other SQX
                        // error reaches the caller.
                        sourceInstance.SqxStream.Jitter.Value = rangeInfo.PropertyValue;
                    }
                    catch (SqxComponentException ex) when (ex.ErrorCode == (int)SqxErrorCode.SQXERROR_UNSUPPORTED)
                    {
                        NativeDiagnostics.Log("Failed to set jitter for source '" + sourceInstance.SourceDefinition.Identity + "' with exception '" + ex.Message + "'");
                    }
                }
                else if (rangeInfo.SourcePropertyType == SourcePropertyType.Cache  && sourceInstance.SourceDefinition is SqxSourceDefinition childCaching)
                {
                    try
                    {
                        sourceInstance.SqxStream.Cache.Value = rangeInfo.PropertyValue;
                    }
                    catch (SqxComponentException ex)  when (ex.ErrorCode == (int)SqxErrorCode.SQXERROR_UNSUPPORTED)
                    {
                        NativeDiagnostics.Log("Failed to set cache for source '" + sourceInstance.SourceDefinition.Identity + "' with exception '" + ex.Message + "'");
                    }
                }
            }
           
            if (sourcePropertyInfo is SourcePropertyColourInfo sourcePropertyColourInfo &&
                sourcePropertyColourInfo.SourcePropertyType == SourcePropertyType.FrameColour)
            {
                sourceInstance.FrameColour = sourcePropertyColourInfo.PropertyValue;
                // The colour must be set before ReapplyFrame so the frame is redrawn with the new
                // value on the instance's display region.
                displayWindowRepository.ReapplyFrame(sourceInstance.DisplayRegion);
                return;
            }

            if (sourcePropertyInfo is SourcePropertyBoolInfo audioEnabledInfo &&
                audioEnabledInfo.SourcePropertyType == SourcePropertyType.AudioEnabled)
            {
                // A ComponentException from starting audio is logged and swallowed, while
                // StopAudio is called without any guard.
                if (audioEnabledInfo.PropertyValue)
                {
                    try
                    {
                        sourceInstance.PlayAudio();
                    }
                    catch (ComponentException ex)
                    {
                        Logger.Error("Failed to Start audio for source '" + sourceInstance.SourceDefinition.Identity + "' with exception '" + ex.Message + "'");
                    }
                }
                else
                {
                    sourceInstance.StopAudio();
                }
            }

            if (sourcePropertyInfo is SourcePropertyEnumInfo enumSync &&
                enumSync.SourcePropertyType == SourcePropertyType.SqxSyncMode)
            {
                try
                {
                    // The value is cast straight to SqxSyncMode instead of being parsed;
                    // unsupported or invalid-argument errors are logged and other codes propagate.
                    sourceInstance.SqxStream.AudioSyncMode.Value = (SqxSyncMode)enumSync.PropertyValue;
                }
                catch (SqxComponentException ex) when (ex.ErrorCode == (int)SqxErrorCode.SQXERROR_UNSUPPORTED || ex.ErrorCode == (int)SqxErrorCode.SQXERROR_INVALID_ARGUMENT)
                {
                    Logger.Error(ex, "Failed to set audio sync mode for source '{Source}'", sourceInstance.SourceDefinition.Identity);
                }
                return;
            }
        }
        /// <summary>
        /// Resets eight default keys, including TransportProtocol, which GetSourceDefaultProperties
        /// never shows.
        /// </summary>
        public void ResetSourceDefaultProperties(ISqxSourceDefinition sourceDefinition)
        {
            ResetProperty(Domain.Models.Defaults.Enum.DefaultTypes.AudioDefaultEnabled, sourceDefinition);
            ResetProperty(Domain.Models.Defaults.Enum.DefaultTypes.NetworkJitter, sourceDefinition);
            ResetProperty(Domain.Models.Defaults.Enum.DefaultTypes.CachingMilliseconds, sourceDefinition);
            ResetProperty(Domain.Models.Defaults.Enum.DefaultTypes.Gamma, sourceDefinition);
            ResetProperty(Domain.Models.Defaults.Enum.DefaultTypes.Linearise, sourceDefinition);
            ResetProperty(Domain.Models.Defaults.Enum.DefaultTypes.FrameColour, sourceDefinition);
            ResetProperty(Domain.Models.Defaults.Enum.DefaultTypes.SyncMode, sourceDefinition);
            ResetProperty(Domain.Models.Defaults.Enum.DefaultTypes.TransportProtocol, sourceDefinition);
        }

        /// <summary>
        /// Sets the key to null rather than removing it, so after a reset the dictionary always
        /// holds the key with a null value.
        /// </summary>
        private void ResetProperty(Domain.Models.Defaults.Enum.DefaultTypes type, ISqxSourceDefinition sourceDefinition)
        {
            if(sourceDefinition.Defaults.Defaults.ContainsKey(type))
            {
                sourceDefinition.Defaults.Defaults[type] = null;
            } 
            else
            {
                sourceDefinition.Defaults.Defaults.Add(type, null);
            }
        }

        /// <summary>
        /// Returns 0 when the instance has no stream or when the render rate read throws
        /// SqxComponentException; exceptions of any other type propagate.
        /// </summary>
        internal static int GetStreamRefreshRate(ISqxSourceInstance sqxSourceInstance)
        {
            int refreshRate = 0;

            if (sqxSourceInstance.SqxStream == null)
            {
                return refreshRate;
            }

            try
            {
                refreshRate = sqxSourceInstance.SqxStream.GetRenderRate();
            }
            catch (SqxComponentException ex)
            {
                NativeDiagnostics.Log("Error while retrieving Stream Refresh Rate for " + sqxSourceInstance.SourceDefinition.Name + " -  " + ex.Message);
            }

            return refreshRate;
        }

        /// <summary>
        /// Reads the size through WindowContentStream and returns 0x0 when it is null, when its
        /// source handle is invalid, or when a ComponentException is thrown.
        /// </summary>
        internal static Size GetStreamSize(ISqxSourceInstance sourceInstance)
        {
            if (sourceInstance.WindowContentStream == null)
            {
                return new Size(0, 0);
            }

            try
            {
                return sourceInstance.WindowContentStream.IsSourceHandleValid ? sourceInstance.WindowContentStream.GetCroppedResolution() : new Size(0, 0);
            }
            catch (ComponentException ex)
            {
                NativeDiagnostics.Log("Error while retrieving Resolution for " + sourceInstance.SourceDefinition.Name + " -  " + ex.Message);
                return new Size(0, 0);
            }
        }

        /// <summary>
        /// Wraps the refresh rate as a read-only frames-per-second integer with a range of 0 to
        /// int.MaxValue.
        /// </summary>
        private static SourcePropertyIntInfo GetStreamRefreshRateProperty(ISqxSourceInstance sqxSourceInstance, ISourcePropertiesFactory sourcePropertiesFactory)
        {
            int refreshRate = GetStreamRefreshRate(sqxSourceInstance);

            var refreshRateProperty =
                sourcePropertiesFactory.CreateIntInfo(
                    refreshRate,
                    UnitsType.FramesPerSecond,
                    SourcePropertyType.SourceRefreshRate,
                    SourcePropertyIcon.Timing,
                    0,
                    int.MaxValue);

            refreshRateProperty.IsReadOnly = true;

            return refreshRateProperty;
        }

        /// <summary>
        /// Wraps the cropped stream size as a read-only resolution property.
        /// </summary>
        private SourcePropertySizeInfo GetStreamSizeProperty(ISqxSourceInstance sourceInstance, ISourcePropertiesFactory sourcePropertiesFactory)
        {
            Size size = GetStreamSize(sourceInstance);

            var resolutionProperty = sourcePropertiesFactory.CreateSizeInfo(
                size,
                SourcePropertyType.Resolution,
                SourcePropertyIcon.Resolution);

            resolutionProperty.IsReadOnly = true;

            return resolutionProperty;
        }

        /// <summary>
        /// Reads the current jitter from the live stream, which can throw SqxComponentException;
        /// each caller catches only the unsupported code.
        /// </summary>
        private void AddJitter(ISqxSourceInstance sourceInstance, ISourcePropertiesFactory sourcePropertiesFactory, SourceGroupInfo instanceGroup)
        {
            var jitterProperty = sourcePropertiesFactory.CreateRangeInfo(
                sourceInstance.SqxStream.Jitter.Value,
                hardcodedJitterAndCacheMetaData,
                SourcePropertyType.Jitter,
                SourcePropertyIcon.Jitter);

            instanceGroup.AddSourceProperty(jitterProperty);
        }

        /// <summary>
        /// Reads the current cache value from the live stream under the same hardcoded 0 to 5000
        /// range; errors surface to the caller just as they do for jitter.
        /// </summary>
        private void AddCaching(ISqxSourceInstance sourceInstance, ISourcePropertiesFactory sourcePropertiesFactory, SourceGroupInfo instanceGroup)
        {
            var cachingProperty = sourcePropertiesFactory.CreateRangeInfo(
                sourceInstance.SqxStream.Cache.Value,
                hardcodedJitterAndCacheMetaData,
                SourcePropertyType.Cache,
                SourcePropertyIcon.Cache);

            instanceGroup.AddSourceProperty(cachingProperty);
        }

    }
}
