/*
 * Base view model for a flyout that adds or edits an asset. The constructor translates the type
 * label and the header texts once. The view binds to the name, the share mode and the dirty flag,
 * and ApplyEnabled combines them with callbacks for the child editor. A derived class calls
 * Initialise to supply the name-uniqueness check and the child dirty and valid checks. Until it
 * does, all three default callbacks return true, so a non-empty name alone enables Apply.
 */
using System;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Core.Language.Interface.Language;
using Core.Utility;

namespace Client.WallController.Asset.Flyout
{
    public abstract class AssetFlyoutBaseViewModel : ViewModelBase
    {
        private readonly string addHeader;
        private readonly string editHeader;
        private readonly string globalAsset;
        private readonly string wallAsset;

        private bool isDirty;
        private bool isGlobalMedia;
        private string assetName;
        private bool isEdit;
        private Func<string, bool> isAssetNameUnique;
        private Func<bool> childComponentDirty;
        private Func<bool> childComponentValid;
        private bool assetNameValid;

        protected AssetFlyoutBaseViewModel(string assetType, ITranslate translate)
        {
            // The asset type string is both the lookup key and the fallback text, and it must be
            // set before the two headers below format it in.
            AssetType = translate.Element("AssetFlyout", assetType, assetType);
            addHeader = translate.Element("AssetFlyout", "0004", "Add {0}", AssetType);
            editHeader = translate.Element("AssetFlyout", "0005", "Edit {0}", AssetType);
            globalAsset = translate.Element("AssetFlyout", "0006", "Global Asset");
            wallAsset = translate.Element("AssetFlyout", "0007", "Wall Asset");

            // The field already defaults to false, so this assignment returns early and does not
            // mark the flyout dirty.
            IsGlobalMedia = false;

            isAssetNameUnique = DefaultIsAssetNameUnique;
            childComponentDirty = ChildComponentDirty;
            childComponentValid = ChildComponentValid;

            // The field starts false, so this assignment does change it and raises AssetNameValid.
            AssetNameValid = true;
        }

        public bool AssetNameValid
        {
            get => assetNameValid;
            protected set
            {
                if (assetNameValid == value)
                {
                    return;
                }

                assetNameValid = value;
                OnPropertyChanged(nameof(AssetNameValid));
            }
        }

        public string AssetName
        {
            get => assetName;

            set
            {
                if (assetName == value)
                {
                    return;
                }

                assetName = value;
                OnPropertyChanged(nameof(AssetName));
                // The name is stored and announced before the check, so the view shows the
                // rejected text alongside the invalid state.
                if (!isAssetNameUnique(value))
                {
                    AssetNameValid = false;
                    OnPropertyChanged(nameof(ApplyEnabled));
                    return;
                }

                AssetNameValid = true;
                // This writes the field rather than the property, so no IsDirty notification is
                // raised; only ApplyEnabled is announced on the next line.
                isDirty = true;
                OnPropertyChanged(nameof(ApplyEnabled));
            }
        }

        public bool IsGlobalMedia
        {
            get => isGlobalMedia;

            set
            {
                if (isGlobalMedia == value)
                {
                    return;
                }

                isGlobalMedia = value;
                // Any change of share mode counts as an edit, and the share header text is
                // refreshed to match.
                IsDirty = true;

                OnPropertyChanged(nameof(IsGlobalMedia));
                OnPropertyChanged(nameof(AssetShareHeader));
            }
        }

        public string AssetType { get; }

        public bool IsDirty
        {
            get => isDirty;

            set
            {
                if (isDirty == value)
                {
                    return;
                }

                isDirty = value;
                OnPropertyChanged(nameof(IsDirty));
                OnPropertyChanged(nameof(ApplyEnabled));
            }
        }

        public bool IsEdit
        {
            get => isEdit;

            set
            {
                if (isEdit == value)
                {
                    return;
                }

                isEdit = value;
                OnPropertyChanged(nameof(IsEdit));
                OnPropertyChanged(nameof(AssetFlyoutHeader));
            }
        }

        /// <summary>
        /// For example, name "Logo", name valid, IsDirty false, child dirty true and child valid
        /// true gives enabled. A null or empty name, or a failed uniqueness check, disables Apply
        /// whatever the child reports.
        /// </summary>
        public bool ApplyEnabled => !ValueGuard.IsNullOrEmpty( AssetName ) && AssetNameValid && ( IsDirty || childComponentDirty() ) && childComponentValid();

        public string AssetFlyoutHeader => !isEdit ? addHeader : editHeader;

        public string AssetShareHeader => !IsGlobalMedia ? wallAsset : globalAsset;

        public RelayCommand ApplyChanges { get; protected set; }

        public RelayCommand CloseFlyout { get; protected set; }

        /// <summary>
        /// This replaces the default callbacks. It raises no notifications, so the new checks take
        /// effect the next time ApplyEnabled is read.
        /// </summary>
        protected void Initialise(Func<string, bool> assetNameUnique, Func<bool> isChildDirty, Func<bool> isChildValid)
        {
            isAssetNameUnique = assetNameUnique;
            childComponentDirty = isChildDirty;
            childComponentValid = isChildValid;
        }

        /// <summary>
        /// This default accepts every name until Initialise supplies a real check.
        /// </summary>
        private bool DefaultIsAssetNameUnique(string name)
        {
            return true;
        }

        /// <summary>
        /// This default reports the child as dirty, so Apply needs only a valid name while no
        /// callback is supplied.
        /// </summary>
        private bool ChildComponentDirty()
        {
            return true;
        }

        private bool ChildComponentValid()
        {
            return true;
        }
    }
}
