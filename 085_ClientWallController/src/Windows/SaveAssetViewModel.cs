/*
 * View model behind the save-as-favourite popup for a window region. The popup opens when an
 * OpenSaveFavouriteFlyoutMessage arrives on the default messenger, which the window context menu's
 * save item sends. ResetPopup clears the name and decides from the region's sources whether global
 * media may be chosen. SaveAssetCommand then stores the favourite through the window properties
 * model. If the name already exists, the user is asked to confirm, and the old definition is
 * deleted before the new one is added.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.WallController.Messages;
using Core.Language.Interface.Language;
using Core.Utility.Interfaces;
using GalaSoft.MvvmLight.Messaging;

namespace Client.WallController.Windows
{
    public class SaveAssetViewModel : ViewModelBase, ISaveAssetViewModel
    {
        private readonly string tooltipError;
        private readonly ITranslate translate;
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private IWindowPropertiesModel windowPropertiesModel;
        private string name;
        private bool supportsGlobalMedia;
        private bool isGlobal;
        private bool isSaveAssetPopupOpen;
        private string addButtonTooltip;

        public SaveAssetViewModel(ITranslate translate, IWindowPropertiesModel windowPropertiesModel, IMessageBoxWrapper messageBoxWrapper)
        {
            this.translate = translate;
            this.windowPropertiesModel = windowPropertiesModel;
            this.messageBoxWrapper = messageBoxWrapper;
            // Resolved once here; the command's can-execute check shows it as the add button
            // tooltip while Name is blank.
            tooltipError = translate.Element("AddNewSourceControl", "0019", "Please check all non optional fields are completed.");

            // This instance is registered as the recipient, so any sender of
            // OpenSaveFavouriteFlyoutMessage opens this popup; the message itself carries no data.
            Messenger.Default.Register<OpenSaveFavouriteFlyoutMessage>(this, m =>
            {
                IsSaveAssetPopupOpen = true;
            });

            // The can-execute delegate also sets AddButtonTooltip as a side effect: each time it
            // is evaluated, the tooltip becomes null when valid or the error text when Name is
            // blank.
            this.SaveAssetCommand = new RelayCommand(async () => await this.OnSaveAssetCommandAsync(), () =>
            {
                AddButtonTooltip = PassedValidation ? null : tooltipError;
                return PassedValidation;
            });
        }

        public RelayCommand SaveAssetCommand { get; }
        
        public string AddButtonTooltip
        {
            get => addButtonTooltip;
            set
            {
                if (addButtonTooltip == value)
                {
                    return;
                }

                addButtonTooltip = value;
                OnPropertyChanged(nameof(AddButtonTooltip));
            }
        }
        
        /// <summary>
        /// Only the name is validated; a whitespace-only name such as "  " fails.
        /// </summary>
        public bool PassedValidation => !string.IsNullOrWhiteSpace(Name);

        public bool SupportsGlobalMedia
        {
            get => supportsGlobalMedia;
            set
            {
                if (supportsGlobalMedia == value)
                {
                    return;
                }
                
                supportsGlobalMedia = value;
                OnPropertyChanged(nameof(SupportsGlobalMedia));
            }
        }

        public bool IsGlobal
        {
            get => isGlobal;
            set
            {
                if (isGlobal == value)
                {
                    return;
                }
                
                isGlobal = value;
                OnPropertyChanged(nameof(IsGlobal));
            }
        }

        public string Name
        {
            get => name;
            set
            {
                // Unlike the other setters there is no equality check here, so assigning the same
                // text still raises PropertyChanged.
                name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public bool IsSaveAssetPopupOpen
        {
            get => isSaveAssetPopupOpen;
            set
            {
                if (isSaveAssetPopupOpen == value)
                {
                    return;
                }
                
                isSaveAssetPopupOpen = value;
                OnPropertyChanged(nameof(IsSaveAssetPopupOpen));
            }
        }

        private async Task OnSaveAssetCommandAsync()
        {
            // Favourites are saved against the parent region when there is one: a region with
            // DisplayRegionId 7 under parent 3 stores 3, and a region without a parent stores its
            // own id.
            var regionId = windowPropertiesModel.WindowRegion.Parent?.DisplayRegionId ?? windowPropertiesModel.WindowRegion.DisplayRegionId;
            var existingFavouriteDefinition = ExistingFavouriteDefinition();
            if (existingFavouriteDefinition != null)
            {
                var message = translate.Element("AssetTab", "0009", "Do you want to overwrite the asset'{0}'?", Name);
                // IsCommandConfirmed returns true when the user answers No, so this branch
                // abandons the save and leaves the existing favourite untouched.
                var confirmed = IsCommandConfirmed(message);
                if (confirmed)
                {
                    return;
                }
                
                // Overwriting is a delete followed by an add; if the add below throws, the old
                // favourite has already been removed.
                await windowPropertiesModel.DeleteFavouriteAsync(existingFavouriteDefinition.Id);
            }

            var newFavouriteRequest = new
                ServiceReference.WebAPI.WallServer.NewFavouriteDefinitionRequest
                {
                    MediaLocation = IsGlobal
                        ? ServiceReference.WebAPI.WallServer.MediaLocation.Global
                        : ServiceReference.WebAPI.WallServer.MediaLocation.Local,
                    Name = Name,
                    DisplayRegion = regionId
                };

            await windowPropertiesModel.AddFavouriteAsync(newFavouriteRequest);
            // The popup closes only after the add completes; the declined-overwrite path above
            // returns with the popup still open.
            IsSaveAssetPopupOpen = false;
        }
        
        /// <summary>
        /// Replaces the model passed to the constructor; later saves and ResetPopup use whichever
        /// model was set last.
        /// </summary>
        public void Initialise(IWindowPropertiesModel model)
        {
            windowPropertiesModel = model;
        }

        public void ResetPopup()
        {
            Name = string.Empty;
            // Starts as allowed and is switched off if any source, in any child region or on the
            // region itself, has media located LocalToServer.
            SupportsGlobalMedia = true;
            if (windowPropertiesModel?.WindowRegion != null)
            {
                foreach (var template in windowPropertiesModel.WindowRegion.Regions)
                {
                    foreach (var source in template.Sources)
                    {
                        if (source.Definition.SourceMediaLocation == Domain.Enums.MediaLocation.LocalToServer)
                        {
                            SupportsGlobalMedia = false;
                            // break only leaves the inner loop; the outer loop keeps scanning the
                            // remaining child regions, which changes nothing because the flag
                            // stays false.
                            break;
                        }
                    }
                }

                foreach (var source in windowPropertiesModel.WindowRegion.Sources)
                {
                    if (source.Definition.SourceMediaLocation == Domain.Enums.MediaLocation.LocalToServer)
                    {
                        SupportsGlobalMedia = false;
                        break;
                    }
                }
            }

            // Global is preselected exactly when it is allowed.
            IsGlobal = SupportsGlobalMedia;
        }

        private bool IsCommandConfirmed(string message)
        {
            // The result is compared with No, so it is true when the user declines the overwrite.
            return messageBoxWrapper.Show(
                       message,
                       translate.Element("AssetTab", "0010", "Overwrite Asset"),
                       MessageBoxButton.YesNo,
                       MessageBoxImage.Question) == MessageBoxResult.No;
        }

        private Domain.Asset.IFavouriteDefinition ExistingFavouriteDefinition()
        {
            var favourites = windowPropertiesModel.GetFavouritesAsync();
            foreach (var favourite in favourites)
            {
                // Names are matched exactly and case-sensitively; the first match is returned, or
                // null when nothing matches.
                if (favourite.Name == Name)
                {
                    return favourite;
                }
            }
            
            return null;
        }
    }
}
