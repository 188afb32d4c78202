/*
 * Backs a colour property editor that wraps a SourcePropertyColourInfo model and offers a standard
 * palette plus a recent-colours list to a colour picker. Initialise must run after the model is
 * attached, since it builds both collections and picks the palette alpha from the property type.
 * Edits flow through PropertyValue into the model, and changing a source-default property marks it
 * as set and refreshes the preset flags. ResetDefault undoes that. When the picker gets focus,
 * ColourPickerFocus replaces any recent entries that have no colour with the current value. Any
 * change to the recent list re-announces PropertyValue.
 */
using Client.Mvvm.Commands;
using Core.Utility;
using Core.Language.Interface.Language;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Server.WebAPI.Interface.Models.SourceProperties;
using Xceed.Wpf.Toolkit;

namespace Client.Shell.SourceProperties.ViewModels
{
    /// <summary>
    /// Every change to the model colour goes through PropertyValue or ResetDefault, so the preset
    /// link flags stay in step with IsSourceDefaultSet.
    /// </summary>
    public class SourcePropertyColourInfoViewModel : SourcePropertyInfoViewModelBase<SourcePropertyColourInfo>
    {
        public SourcePropertyColourInfoViewModel()
        {
            // The command is created in the constructor, but its handler reads RecentColours,
            // which is null until Initialise has run.
            this.ColourPickerFocusCommand = new RelayCommand(this.ColourPickerFocus);
        }

        /// <summary>
        /// Holds 28 fixed entries that all share one alpha value. The list is replaced on each
        /// Initialise call.
        /// </summary>
        public ObservableCollection<ColorItem> StandardColours { get; private set; }
        /// <summary>
        /// Starts empty on each Initialise. Items with no Color value are later removed by
        /// ColourPickerFocus.
        /// </summary>
        public ObservableCollection<ColorItem> RecentColours { get; private set; }
        public ICommand ColourPickerFocusCommand { get; }

        public Color PropertyValue
        {
            get { return this.SourcePropertyInfo.PropertyValue; }
            set
            {
                // Setting the same colour again does nothing, so no notifications are raised and
                // the default-set flag stays unchanged.
                if (this.SourcePropertyInfo.PropertyValue == value)
                    return;
                this.SourcePropertyInfo.PropertyValue = value;
                // Only properties that carry a source default track whether the user has
                // overridden it. Setting the flag true makes the base class preset flags read
                // differently, so both are re-announced.
                if (this.SourcePropertyInfo.IsSourceDefault)
                {
                    this.SourcePropertyInfo.IsSourceDefaultSet = true;
                    this.OnPropertyChanged(nameof (IsPresetLinkedFlagVisible));
                    this.OnPropertyChanged(nameof (IsPresetUnlinkedVisible));
                }

                this.OnPropertyChanged(nameof (PropertyValue));
            }
        }

        /// <summary>
        /// Has no setter and no change event of its own. Initialise raises its notification once
        /// the model is in place.
        /// </summary>
        public bool SupportsAlpha
        {
            get { return this.SourcePropertyInfo.SupportsAlpha; }
        }

        /// <summary>
        /// Needs SourcePropertyInfo already assigned, because it reads SourcePropertyType. Calling
        /// it again replaces both collections, which drops any recent colours and subscribes the
        /// handler to the new list.
        /// </summary>
        public void Initialise(ITranslate translate)
        {
            this.RecentColours = new ObservableCollection<ColorItem>();
            this.RecentColours.CollectionChanged += this.RecentColoursOnCollectionChanged;
            // The two background property types get alpha 128 (about half opacity out of 255). All
            // other types get 255, fully opaque. For example, for a PlayerWifiQrBackground
            // property the "Light Blue" entry becomes ARGB(128, 79, 128, 255).
            int AlphaValue = this.SourcePropertyInfo.SourcePropertyType == Server.WebAPI.Interface.Models.Enums.SourcePropertyType.PlayerWelcomeScreenBackground ||
                             this.SourcePropertyInfo.SourcePropertyType ==  Server.WebAPI.Interface.Models.Enums.SourcePropertyType.PlayerWifiQrBackground
                ? 128
                : 255;
            // Each entry's label comes from translate.Element in the ColourAccents group, using
            // its key and an English text. Only the RGB channels differ between entries.
            this.StandardColours = new ObservableCollection<ColorItem>()
            {
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 79, (byte) 128, (byte) 255), translate.Element("ColourAccents", "lightblue", "Light Blue")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 255, (byte) 79, (byte) 79), translate.Element("ColourAccents", "lightred", "Light Red")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 79, (byte) 255, (byte) 79), translate.Element("ColourAccents", "green", "Green")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 79, (byte) 79, (byte) 255), translate.Element("ColourAccents", "mediumblue", "Medium Blue")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 255, (byte) 79, (byte) 255), translate.Element("ColourAccents", "magenta", "Magenta")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 0, (byte) 255, (byte) 255), translate.Element("ColourAccents", "cyan", "Cyan")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 255, (byte) 255, (byte) 0), translate.Element("ColourAccents", "yellow", "Yellow")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 186, (byte) 186, (byte) 186), translate.Element("ColourAccents", "lightgGray", "Light Gray")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 0, (byte) 0, (byte) 0), translate.Element("ColourAccents", "black", "Black")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 255, (byte) 102, (byte) 0), translate.Element("ColourAccents", "orange", "Orange")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 0, (byte) 84, (byte) 0), translate.Element("ColourAccents", "darkgreen", "Dark Green")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 0, (byte) 153, (byte) 153), translate.Element("ColourAccents", "teal", "Teal")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 204, (byte) 153, (byte) 102), translate.Element("ColourAccents", "tan", "Tan")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 153, (byte) 51, (byte) 0), translate.Element("ColourAccents", "brown", "Brown")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 153, (byte) 51, (byte) 255), translate.Element("ColourAccents", "violet", "Violet")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 255, (byte) 153, (byte) 0), translate.Element("ColourAccents", "gold", "Gold")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 0, (byte) 0, (byte) 135), translate.Element("ColourAccents", "darkblue", "Dark Blue")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 255, (byte) 153, (byte) 204), translate.Element("ColourAccents", "pink", "Pink")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 153, (byte) 153, (byte) 255), translate.Element("ColourAccents", "lavender", "Lavender")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 153, (byte) 0, (byte) 0), translate.Element("ColourAccents", "brickred", "Brick Red")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 102, (byte) 102, (byte) 0), translate.Element("ColourAccents", "olive", "Olive")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 255, (byte) 153, (byte) 153), translate.Element("ColourAccents", "peach", "Peach")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 153, (byte) 0, (byte) 51), translate.Element("ColourAccents", "burgundy", "Burgundy")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 153, (byte) 204, (byte) 0), translate.Element("ColourAccents", "grassgreen", "Grass Green")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 153, (byte) 102, (byte) 0), translate.Element("ColourAccents", "ochre", "Ochre")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 102, (byte) 0, (byte) 102), translate.Element("ColourAccents", "purple", "Purple")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 128, (byte) 128, (byte) 128), translate.Element("ColourAccents", "gray", "Gray")),
                new ColorItem(Color.FromArgb((byte) AlphaValue, (byte) 255, (byte) 255, (byte) 255), translate.Element("ColourAccents", "white", "White")),
            };
            this.OnPropertyChanged(nameof (SupportsAlpha));
        }

        /// <summary>
        /// Does nothing for properties without a source default. Otherwise it writes DefaultValue
        /// straight to the model, bypassing the PropertyValue setter and its equality check, so the
        /// three notifications are raised even when the colour was already the default.
        /// </summary>
        public override void ResetDefault()
        {
            if (!this.SourcePropertyInfo.IsSourceDefault)
                return;
            this.SourcePropertyInfo.PropertyValue = this.SourcePropertyInfo.DefaultValue;
            this.SourcePropertyInfo.IsSourceDefaultSet = false;
            this.OnPropertyChanged(nameof (IsPresetLinkedFlagVisible));
            this.OnPropertyChanged(nameof (IsPresetUnlinkedVisible));
            this.OnPropertyChanged(nameof (PropertyValue));
        }

        /// <summary>
        /// Any add, remove or replace in RecentColours makes bindings re-read PropertyValue, even
        /// though the model value itself has not changed.
        /// </summary>
        private void RecentColoursOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.OnPropertyChanged(nameof (PropertyValue));
        }

        /// <summary>
        /// Compares all four ARGB channels. An entry with the same RGB but a different alpha counts
        /// as a different colour, so current value ARGB(128, 0, 0, 0) does not match a recent
        /// ARGB(255, 0, 0, 0).
        /// </summary>
        private bool ColourNotInRecentColor(Color colour)
        {
            return !this.RecentColours.Any(x =>
            {
                if (x.Color.HasValue)
                {
                    return x.Color.Value.A == colour.A && x.Color.Value.R == colour.R && x.Color.Value.G == colour.G &&
                           x.Color.Value.B == colour.B;
                }
                else
                {
                    // Entries with no colour never count as a match.
                    return false;
                }
            });
        }

        /// <summary>
        /// For example, if RecentColours holds [Red, (no colour)] and PropertyValue is Blue, the
        /// empty entry is collected, Blue is added with a label from Color.ToString() such as
        /// "#FF0000FF", and then the empty entry is removed, leaving [Red, Blue].
        /// </summary>
        private void ColourPickerFocus()
        {
            //Check that there are no null values in the recent colours collection.
            //If there are colours with null as their value, then remove the item.
            if (this.RecentColours.All(x => x.Color.HasValue))
                return;

            // The empty entries are copied into a list first, because they are removed from the
            // collection afterwards.
            var colourvalues = this.RecentColours.Where(x => x.Color.HasValue == false).ToList();

            // The current colour is added only when it is not already among the recent colours, so
            // no duplicate ARGB entry is created.
            if (colourvalues.Any() && this.ColourNotInRecentColor(this.PropertyValue))
            {
                this.RecentColours
                    .Add(new ColorItem(this.PropertyValue, this.PropertyValue.ToString()));
            }

            // Each removal raises CollectionChanged, so PropertyValue is announced once per
            // removed entry.
            foreach (var nullcolor in colourvalues)
            {
                this.RecentColours
                    .Remove(nullcolor);
            }
        }
    }
}
