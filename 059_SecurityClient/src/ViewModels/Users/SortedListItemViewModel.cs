/*
 * Holds one user entry for a sortable, selectable list. The display name and guid are required and
 * fixed after construction. A database id marks whether the entry is stored. The selection and
 * duplicate flags raise change notifications only when their value really changes. Ordering
 * compares display names ordinally, while equality and hashing combine id, name and guid.
 */
namespace Security.Client.ViewModels.Users
{
    using System;
    using System.Windows.Input;
    using global::Client.Mvvm;
    using global::Client.Mvvm.Commands;
    using Core.Utility;

    public class SortedListItemViewModel : ViewModelBase, IComparable<SortedListItemViewModel>
    {
        private bool isSelected;

        private bool isDuplicated;

        public SortedListItemViewModel(string displayName, string userGuid)
        {
            // Both constructors run these checks, so DisplayName and Guid are never null, empty or
            // whitespace, which Equals and GetHashCode rely on when they call methods on them.
            ValueGuard.ThrowIfNullEmptyOrWhitespace(displayName, "displayName");
            ValueGuard.ThrowIfNullEmptyOrWhitespace(userGuid, "userGuid");

            DisplayName = displayName;
            Guid = userGuid;
        }

        public SortedListItemViewModel(string displayName, string userGuid, int databaseId, ICommand toggleSelection)
            : this(displayName, userGuid)
        {
            DatabaseId = databaseId;
            // A null command leaves ToggleSelectionCommand unset; it can still be assigned later
            // through its public setter.
            if (toggleSelection is not null)
            {
                ToggleSelectionCommand = toggleSelection;
            }
        }

        public int DatabaseId { get; set; }

        public string DisplayName { get; private set; }

        public bool IsDuplicated
        {
            get => isDuplicated;
            set
            {
                // Returning early on an equal value keeps PropertyChanged from firing when nothing
                // changed.
                if (value.Equals(isDuplicated))
                {
                    return;
                }

                isDuplicated = value;
                OnPropertyChanged();
            }
        }

        public bool IsSelected
        {
            get => isSelected;

            set
            {
                if (value.Equals(isSelected))
                {
                    return;
                }

                isSelected = value;
                OnPropertyChanged();
            }
        }

        public string Guid { get; private set; }

        public ICommand ToggleSelectionCommand { get; set; }

        /// <summary>
        /// Zero or negative ids count as not stored, including the default 0 left by the
        /// two-argument constructor.
        /// </summary>
        public bool ExistsInDatabase => DatabaseId > 0;

        /// <summary>
        /// Ordinal comparison is case-sensitive and culture-independent, so "Zoe" sorts before
        /// "adam" because 'Z' is 90 and 'a' is 97; a null other throws.
        /// </summary>
        public int CompareTo(SortedListItemViewModel other) => string.CompareOrdinal(DisplayName, other.DisplayName);
        
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj is not SortedListItemViewModel viewModel)
            {
                return false;
            }

            return viewModel.DatabaseId.Equals(DatabaseId) &&
                   viewModel.DisplayName.Equals(DisplayName) &&
                   viewModel.Guid.Equals(Guid);
        }

        /// <summary>
        /// The hash uses the same three fields as Equals, so equal items hash alike; since
        /// DatabaseId is settable, changing it alters the hash.
        /// </summary>
        public override int GetHashCode() => (DatabaseId.GetHashCode() * 17) + (DisplayName.GetHashCode() * 83) + (Guid.GetHashCode() * 89);
    }
}
