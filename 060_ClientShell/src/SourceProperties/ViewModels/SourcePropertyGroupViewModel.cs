/*
 * Builds the editable property list for one group of a source's settings and keeps the server in
 * step with edits. Initialise must be called first. It takes the service proxy from the wall and
 * turns each displayable property info into a view model through a type-to-factory map. It then
 * applies per-type setup and sorts the results into SourceProperties, InnerSourceProperties or the
 * media location slot. Each created view model is subscribed, so a PropertyValue change is sent
 * with SetSourcePropertyAsync. The delete and reset commands use the proxy and source definition
 * stored by Initialise, and reset takes a different path for the Input group.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Client.Shell.Services;
using Client.Mvvm.Commands;
using Client.WallController;
using Client.ServiceReference;
using Client.Shell.SourceProperties.Validation;
using Core.Infrastructure.Internals;
using Core.Language.Interface.Language;
using Client.Domain.Sources.Interfaces;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SourceProperties;

namespace Client.Shell.SourceProperties.ViewModels
{
    public class SourcePropertyGroupViewModel : ISourcePropertyGroupViewModel, ISourcePropertyTabContent
    {
        private readonly IDeleteSourceHelper deleteSourceHelper;
        private readonly ISourcePropertiesModificationClasses sourcePropertiesModificationClasses;
        private readonly ITranslate translate;

        /// <summary>
        /// Taken from the wall's connection in Initialise and null until then, so the commands and
        /// the change handler need Initialise to have run.
        /// </summary>
        private IServiceProxy serviceProxy;

        private ISourceDefinition sourceDefinition;

        private IWall wall;

        /// <summary>
        /// Set only for the Input group. It switches the reset command to the server-side reset
        /// path.
        /// </summary>
        private bool isDefaultTab;

        /// <summary>
        /// Keyed by the exact runtime type of each property info (GetType), so a derived info type
        /// has no entry unless it is listed. Each factory returns a new view model, so every
        /// property gets its own instance.
        /// </summary>
        private readonly Dictionary<Type, Func<ISourcePropertyInfoViewModel>> viewModelMapping = new Dictionary<Type, Func<ISourcePropertyInfoViewModel>>
        {
            { typeof(SourcePropertyBoolInfo), () => new SourcePropertyBoolInfoViewModel() },
            { typeof(SourcePropertyCroppingInfo), () => new SourcePropertyCroppingInfoViewModel() },
            { typeof(SourcePropertyEnumInfo), () => new SourcePropertyEnumInfoViewModel() },
            { typeof(SourcePropertyIconInfo), () => new SourcePropertyIconInfoViewModel() },
            { typeof(SourcePropertyIntInfo), () => new SourcePropertyIntInfoViewModel() },
            { typeof(SourcePropertyRangeInfo), () => new SourcePropertyRangeInfoViewModel() },
            { typeof(SourcePropertySizeInfo), () => new SourcePropertySizeInfoViewModel() },
            { typeof(SourcePropertyStringInfo), () => new SourcePropertyStringInfoViewModel() },
            { typeof(SourcePropertyRectangleInfo), () => new SourcePropertyRectangleInfoViewModel() },
            { typeof(SourcePropertyToggleSwitchInfo), () => new SourcePropertyToggleSwitchInfoViewModel() },
            { typeof(SourcePropertyAuthenticationInfo), () => new SourcePropertyAuthenticationInfoViewModel() },
            { typeof(SourcePropertyPasswordInfo), () => new SourcePropertyPasswordInfoViewModel() },
            { typeof(SourcePropertyColourInfo), () => new SourcePropertyColourInfoViewModel() },
            { typeof(SourcePropertyEncryptionInfo), () => new SourcePropertyEncryptionInfoViewModel() }
        };

        public SourcePropertyGroupViewModel(
            IDeleteSourceHelper deleteSourceHelper,
            ISourcePropertiesModificationClasses sourcePropertiesModificationClasses,
            ITranslate translate)
        {
            this.deleteSourceHelper = deleteSourceHelper;
            this.sourcePropertiesModificationClasses = sourcePropertiesModificationClasses;
            this.translate = translate;
            // The async lambda is passed as an Action, so the command returns before the deletion
            // finishes.
            DeleteSourceCommand = new RelayCommand(async () => await OnDeleteSourceCommandAsync());
            ResetInputPropertiesCommand = new RelayCommand(OnResetInputPropertiesCommand);
            SourceProperties = new ObservableCollection<ISourcePropertyInfoViewModel>();
            InnerSourceProperties = new ObservableCollection<ISourcePropertyInfoViewModel>();
        }

        public ObservableCollection<ISourcePropertyInfoViewModel> SourceProperties { get; }

        public ObservableCollection<ISourcePropertyInfoViewModel> InnerSourceProperties { get; }

        public ISourcePropertyInfoViewModel MediaLocationSourceProperty { get; private set; }

        public RelayCommand DeleteSourceCommand { get; set; }

        public RelayCommand ResetInputPropertiesCommand { get; set; }

        public bool DeleteSourceButtonVisible { get; set; }

        public bool ResetInputPropertiesButtonVisible { get; set; }

        public string ResetButtonToolTip { get; set; }

        /// <summary>
        /// False when the inner list is empty. The null-conditional makes a null list compare as
        /// false rather than throw.
        /// </summary>
        public bool InnerSourcePropertiesGroupBoxVisible => InnerSourceProperties?.Count > 0;

        public string Title { get; private set; }

        public void Initialise(IWall wall, SourceGroupInfo sourceGroupInfo, ISourceDefinition sourceDefinition)
        {
            this.sourceDefinition = sourceDefinition;
            this.wall = wall;
            this.serviceProxy = wall.Connection.ServiceInstance;
            sourcePropertiesModificationClasses.Initialise(wall);
            // From here the parameter, not the field, refers to the wall's equal source, or to
            // null when the wall has none. That instance decides delete visibility and is what the
            // property view models are initialised with. The field keeps the instance passed in.
            sourceDefinition = wall.Sources.FirstOrDefault(s => s.Equals(sourceDefinition));
            // Delete is offered only for the Source group, and only when the wall knows the source
            // and reports it as deletable.
            if (sourceDefinition != null && sourceDefinition.IsDeletable && sourceGroupInfo.Group == SourceGroupInfo.GroupTypes.Source)
            {
                DeleteSourceButtonVisible = true;
            }

            // The group name is both the translation key and the fallback, so an untranslated
            // group shows its enum name.
            Title = translate.Element("SourceProperties", sourceGroupInfo.Group.ToString(), sourceGroupInfo.Group.ToString());
            foreach (var sourcePropertyInfo in sourceGroupInfo.Properties)
            {
                // Properties flagged not to show in this client get no view model and no
                // subscription.
                if (!sourcePropertyInfo.DisplayInWcClient)
                {
                    continue;
                }

                // The indexer throws KeyNotFoundException for an info type missing from
                // viewModelMapping, and the exception leaves Initialise without processing the
                // remaining properties.
                ISourcePropertyInfoViewModel vm = viewModelMapping[sourcePropertyInfo.GetType()].Invoke();
                vm.Initialise(sourceDefinition, sourcePropertyInfo);
                // Per-type setup after the common Initialise. String view models get type-specific
                // handling. Authentication, password and encryption view models get translated
                // confirmation texts. Colour, enum and encryption view models get the translator.
                // Other types need nothing extra.
                switch (vm)
                {
                    // The when clause also requires the info to be a string info, so the typed
                    // info can be passed on.
                    case SourcePropertyStringInfoViewModel stringVm when sourcePropertyInfo is SourcePropertyStringInfo stringInfo:
                        PreprocessStringInfoViewModel(stringVm, stringInfo, sourceGroupInfo);
                        break;
                    case SourcePropertyAuthenticationInfoViewModel authenticationVm:
                        authenticationVm.SetPasswordMessageBoxText(
                            translate.Element("SourceProperties", "0035", "Are you sure you want to clear the username and password?"),
                            translate.Element("SourceProperties", "0034", "Clear OEM_SQX_TAG Authentication"));
                        break;
                    case SourcePropertyPasswordInfoViewModel passwordVm:
                        passwordVm.SetPasswordMessageBoxText(
                            translate.Element("SourceProperties", "0040", "Are you sure you want to clear the password?"),
                            translate.Element("SourceProperties", "0039", "Clear Remote Connection Authentication"));
                        break;
                    case SourcePropertyColourInfoViewModel colourVm:
                        colourVm.Initialise(translate);
                        break;
                    case SourcePropertyEnumInfoViewModel enumVm:
                        enumVm.Initialise(translate);
                        break;
                    case SourcePropertyEncryptionInfoViewModel encryptionVm:
                        encryptionVm.Initialise(translate);
                        encryptionVm.SetEncryptionMessageBoxText(
                            translate.Element("SourceProperties", "ConfirmClearEncryptionBody", "Are you sure you want to clear the encryption?"),
                            translate.Element("SourceProperties", "ConfirmClearEncryptionHeader", "Clear SQX Encryption"));
                        break;
                }

                // Subscribing only after the setup above means change events raised while the view
                // model was being initialised reach no handler here, so they are not sent to the
                // server.
                vm.PropertyChanged += SourceInfoViewModelOnPropertyChanged;

                // User-setting properties and properties that cannot be reset go to the main list,
                // except the media location, which gets its own slot. Resettable properties of
                // other groups go to the inner list. For example, an Input group property with
                // IsResetSupported true lands in InnerSourceProperties and makes the inner group
                // box visible.
                if (sourceGroupInfo.Group == SourceGroupInfo.GroupTypes.UserSetting || sourcePropertyInfo.IsResetSupported == false)
                {
                    if (sourcePropertyInfo.SourcePropertyType.Equals(SourcePropertyType.MediaLocation))
                    {
                        MediaLocationSourceProperty = vm;
                    }
                    else
                    {
                        SourceProperties.Add(vm);
                    }
                }
                else
                {
                    InnerSourceProperties.Add(vm);
                }
            }

            // The Input group always shows the reset button and uses the parent-preset reset.
            // Other groups show the button only if some property, displayed or not, is resettable
            // and not read-only.
            if (sourceGroupInfo.Group == SourceGroupInfo.GroupTypes.Input)
            {
                ResetButtonToolTip = translate.Element("SourceProperties", "0055", "Reset to Parent Presets");
                isDefaultTab = true;
                ResetInputPropertiesButtonVisible = true;
            }
            else if (sourceGroupInfo.Properties.Any(p => p.IsResetSupported && !p.IsReadOnly))
            {
                ResetButtonToolTip = translate.Element("UserSettings", "0008", "Reset to default");
                ResetInputPropertiesButtonVisible = true;
            }
        }

        /// <summary>
        /// Uses the field set by Initialise, which holds the source definition that was passed in.
        /// </summary>
        private async Task OnDeleteSourceCommandAsync()
        {
            await deleteSourceHelper.DeleteSource(serviceProxy, sourceDefinition);
        }

        private void OnResetInputPropertiesCommand()
        {
            // Input group path: each view model in the main list resets itself to its default,
            // then the server is asked to reset the source's properties. Inner-list view models
            // are not touched on this path.
            if (isDefaultTab)
            {
                foreach (ISourcePropertyInfoViewModel vm in SourceProperties)
                {
                    vm.ResetDefault();
                }

                serviceProxy.ResetSourcePropertyAsync(sourceDefinition.SourceDefinitionId);
                return;
            }

            // Other groups: only range view models are reset locally, in both lists, by assigning
            // their default value. If they raise PropertyChanged for PropertyValue, the change
            // handler sends each value to the server.
            foreach (SourcePropertyRangeInfoViewModel sourceVm in SourceProperties.OfType<SourcePropertyRangeInfoViewModel>())
            {
                sourceVm.PropertyValue = sourceVm.DefaultValue;
            }

            foreach (SourcePropertyRangeInfoViewModel sourceVm in InnerSourceProperties.OfType<SourcePropertyRangeInfoViewModel>())
            {
                sourceVm.PropertyValue = sourceVm.DefaultValue;
            }

            // The court-shot enum in the main list, if present, is set to 5.
            SourcePropertyEnumInfoViewModel courtShotEnumInfo = SourceProperties
                .OfType<SourcePropertyEnumInfoViewModel>()
                .FirstOrDefault(s => s.SourcePropertyType == SourcePropertyType.CourtShotType);
            if (courtShotEnumInfo != null)
            {
                courtShotEnumInfo.PropertyValue = 5;
            }
        }

        /// <summary>
        /// Runs for every subscribed view model. The async void signature lets it await the server
        /// call from an event handler.
        /// </summary>
        private async void SourceInfoViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Find who changed.
            if (!(sender is ISourcePropertyInfoViewModel vm))
            {
                return;
            }

            // Compares the name as a literal string, so only changes reported as "PropertyValue"
            // are sent.
            if (e.PropertyName != "PropertyValue")
            {
                return;
            }

            // A source-default property is not sent until its default has been set.
            if (vm.PropertyInfo.IsSourceDefault && !vm.PropertyInfo.IsSourceDefaultSet)
            {
                return;
            }

            // SetSourcePropertyCompleted runs only after the server call has completed.
            await serviceProxy.SetSourcePropertyAsync(vm.PropertyInfo);
            vm.SetSourcePropertyCompleted();
        }

        /// <summary>
        /// Wires string view models to helpers by property type. Types not listed get no extra
        /// handling.
        /// </summary>
        private void PreprocessStringInfoViewModel(
            SourcePropertyStringInfoViewModel vm,
            SourcePropertyStringInfo sourcePropertyStringInfo,
            SourceGroupInfo sourceGroupInfo)
        {
            switch (vm.SourcePropertyType)
            {
                case SourcePropertyType.URL:
                    this.sourcePropertiesModificationClasses.ModifySourceInput.SetupURLInputUpdate(vm);
                    break;
                case SourcePropertyType.ApplicationExternalCommandLine:
                    this.sourcePropertiesModificationClasses.ApplicationCommandLineModification.SetUpCommandLineInputUpdate(vm);
                    break;
                case SourcePropertyType.Name:
                    this.sourcePropertiesModificationClasses.AliasValidation.SetUpAliasInputUpdate(vm);
                    break;
                case SourcePropertyType.MediaLocation:
                    // The stored value is both the translation key and the fallback, so an
                    // untranslated value shows unchanged. The view model is then initialised a
                    // second time so it shows the translated text instead of the raw value from
                    // the first Initialise.
                    sourcePropertyStringInfo.PropertyValue = translate.Element("SourceProperties", vm.PropertyValue, vm.PropertyValue);
                    vm.Initialise(sourceDefinition, sourcePropertyStringInfo);
                    break;
                    // Media Location
                case SourcePropertyType.MediaLocationHint:
                    // The hint is looked up by the property type's name with an empty fallback, so
                    // no hint shows when there is no translation.
                    vm.HintText = translate.Element(
                        "SourcePropertiesHint",
                        sourcePropertyStringInfo.SourcePropertyType.ToString(),
                        string.Empty);
                    break;
                case SourcePropertyType.ApplicationName:
                case SourcePropertyType.RemoteResourceName:
                    // Both types get the remote-connection validation with the wall, but only the
                    // remote resource name gets hint text.
                    if (vm.SourcePropertyType == SourcePropertyType.RemoteResourceName)
                    {
                        vm.HintText = translate.Element(
                            "SourcePropertiesHint",
                            sourcePropertyStringInfo.SourcePropertyType.ToString(),
                            string.Empty);
                    }

                    this.sourcePropertiesModificationClasses.RemoteConnectionValidation.SetUpAliasInputUpdate(vm, wall);
                    break;
            }
        }
    }
}
