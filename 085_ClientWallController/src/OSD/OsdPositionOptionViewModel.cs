using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController.OSD.Model;
using Core.Language.Interface.Language;
using Xceed.Wpf.Toolkit;

namespace Client.WallController.OSD
{
    /// <summary>
    /// Position Tab ViewModel
    /// </summary>
    public class OsdPositionOptionViewModel : ViewModelBase, IOsdPositionOptionViewModel
    {
        /// <summary>
        /// The previous alignment value
        /// </summary>
        private AlignmentArea previousAlignment;

        /// <summary>
        /// Value indicating if the Position has been modified
        /// </summary>
        private bool isDirty;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OsdPositionOptionViewModel"/> class.
        /// </summary>
        public OsdPositionOptionViewModel(ITranslate translate)
        {
            RecentColours = new ObservableCollection<ColorItem>();
            RecentColours.CollectionChanged += RecentColoursOnCollectionChanged;
            ColourPickerFocusCommand = new RelayCommand(ColourPickerFocus);
            IsDirty = false;
            StandardColours = new ObservableCollection<ColorItem>
            {
                new ColorItem(Color.FromRgb(79, 128, 255), translate.Element("ColourAccents", "lightblue", "Light Blue")),
                new ColorItem(Color.FromRgb(255, 79, 79), translate.Element("ColourAccents", "lightred", "Light Red")),
                new ColorItem(Color.FromRgb(79, 255, 79), translate.Element("ColourAccents", "green", "Green")),
                new ColorItem(Color.FromRgb(79, 79, 255), translate.Element("ColourAccents", "mediumblue", "Medium Blue")),
                new ColorItem(Color.FromRgb(255, 79, 255), translate.Element("ColourAccents", "magenta", "Magenta")),
                new ColorItem(Color.FromRgb(0, 255, 255), translate.Element("ColourAccents", "cyan", "Cyan")),
                new ColorItem(Color.FromRgb(255, 255, 0), translate.Element("ColourAccents", "yellow", "Yellow")),
                new ColorItem(Color.FromRgb(186, 186, 186), translate.Element("ColourAccents", "lightgGray", "Light Gray")),
                new ColorItem(Color.FromRgb(0, 0, 0), translate.Element("ColourAccents", "black", "Black")),
                new ColorItem(Color.FromRgb(255, 102, 0), translate.Element("ColourAccents", "orange", "Orange")),
                new ColorItem(Color.FromRgb(0, 84, 0), translate.Element("ColourAccents", "darkgreen", "Dark Green")),
                new ColorItem(Color.FromRgb(0, 153, 153), translate.Element("ColourAccents", "teal", "Teal")),
                new ColorItem(Color.FromRgb(204, 153, 102), translate.Element("ColourAccents", "tan", "Tan")),
                new ColorItem(Color.FromRgb(153, 51, 0), translate.Element("ColourAccents", "brown", "Brown")),
                new ColorItem(Color.FromRgb(153, 51, 255), translate.Element("ColourAccents", "violet", "Violet")),
                new ColorItem(Color.FromRgb(255, 153, 0), translate.Element("ColourAccents", "gold", "Gold")),
                new ColorItem(Color.FromRgb(0, 0, 135), translate.Element("ColourAccents", "darkblue", "Dark Blue")),
                new ColorItem(Color.FromRgb(255, 153, 204), translate.Element("ColourAccents", "pink", "Pink")),
                new ColorItem(Color.FromRgb(153, 153, 255), translate.Element("ColourAccents", "lavender", "Lavender")),
                new ColorItem(Color.FromRgb(153, 0, 0), translate.Element("ColourAccents", "brickred", "Brick Red")),
                new ColorItem(Color.FromRgb(102, 102, 0), translate.Element("ColourAccents", "olive", "Olive")),
                new ColorItem(Color.FromRgb(255, 153, 153), translate.Element("ColourAccents", "peach", "Peach")),
                new ColorItem(Color.FromRgb(153, 0, 51), translate.Element("ColourAccents", "burgundy", "Burgundy")),
                new ColorItem(Color.FromRgb(153, 204, 0), translate.Element("ColourAccents", "grassgreen", "Grass Green")),
                new ColorItem(Color.FromRgb(153, 102, 0), translate.Element("ColourAccents", "ochre", "Ochre")),
                new ColorItem(Color.FromRgb(102, 0, 102), translate.Element("ColourAccents", "purple", "Purple")),
                new ColorItem(Color.FromRgb(128, 128, 128), translate.Element("ColourAccents", "gray", "Gray")),
                new ColorItem(Color.FromRgb(255, 255, 255), translate.Element("ColourAccents", "white", "White"))
            };
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is dirty.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is dirty; otherwise, <c>false</c>.
        /// </value>
        public bool IsDirty
        {
            get => isDirty;
            set
            {
                if (isDirty == value) return;
                isDirty = value;
                OnPropertyChanged(nameof(IsDirty));
            }
        }

        /// <summary>
        /// Gets the colour picker focus command.
        /// </summary>
        public ICommand ColourPickerFocusCommand { get; }

        /// <summary>
        /// The local position model.
        /// </summary>
        public OsdPositionModel LocalOsdPositionModel { get; private set; }

        /// <summary>
        /// Gets or sets the left margin.
        /// </summary>
        public int LeftMargin
        {
            get => LocalOsdPositionModel?.LeftMargin ?? 0;
            set
            {
                if (LocalOsdPositionModel.LeftMargin == value) return;
                LocalOsdPositionModel.LeftMargin = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// Gets or sets the right margin.
        /// </summary>
        public int RightMargin
        {
            get => LocalOsdPositionModel?.RightMargin ?? 0;
            set
            {
                if (LocalOsdPositionModel.RightMargin == value) return;
                LocalOsdPositionModel.RightMargin = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// Gets or sets the top margin.
        /// </summary>
        public int TopMargin
        {
            get => LocalOsdPositionModel?.TopMargin ?? 0;
            set
            {
                if (LocalOsdPositionModel.TopMargin == value) return;
                LocalOsdPositionModel.TopMargin = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// Gets or sets the bottom margin.
        /// </summary>
        public int BottomMargin
        {
            get => LocalOsdPositionModel?.BottomMargin ?? 0;
            set
            {
                if (LocalOsdPositionModel.BottomMargin == value) return;
                LocalOsdPositionModel.BottomMargin = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// Gets or sets the alignment.
        /// </summary>
        /// <value>
        /// The alignment.
        /// </value>
        public AlignmentArea Alignment
        {
            get => LocalOsdPositionModel?.Alignment ?? AlignmentArea.None;
            set
            {
                if (LocalOsdPositionModel.Alignment == value || (previousAlignment == value && !IsDirty)) return;
                LocalOsdPositionModel.Alignment = value;
                previousAlignment = value;
                IsDirty = true;
                OnPropertyChanged(nameof(Alignment));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is osd scaled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is osd scaled; otherwise, <c>false</c>.
        /// </value>
        public bool IsOsdScaled
        {
            get => LocalOsdPositionModel?.IsOsdScaled ?? true;
            set
            {
                if (LocalOsdPositionModel.IsOsdScaled == value) return;
                LocalOsdPositionModel.IsOsdScaled = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// Gets or sets the color of the background.
        /// </summary>
        /// <value>
        /// The color of the background.
        /// </value>
        public Color BackgroundColour
        {
            get => LocalOsdPositionModel?.BackgroundColour ?? Color.FromArgb(0, 0, 0, 0);
            set
            {
                if (LocalOsdPositionModel.BackgroundColour == value) return;
                LocalOsdPositionModel.BackgroundColour = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has a transparent background.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has a transparent background; otherwise, <c>false</c>.
        /// </value>
        public bool IsBackgroundTransparent
        {
            get => LocalOsdPositionModel?.IsBackgroundTransparent ?? false;
            set
            {
                if (LocalOsdPositionModel.IsBackgroundTransparent == value) return;
                LocalOsdPositionModel.IsBackgroundTransparent = value;
                IsDirty = true;
                OnPropertyChanged(nameof(IsBackgroundTransparent));
            }
        }

        /// <summary>
        /// Gets the standard colors.
        /// </summary>
        public ObservableCollection<ColorItem> StandardColours { get; }

        /// <summary>
        /// Gets the recent colours.
        /// </summary>
        public ObservableCollection<ColorItem> RecentColours { get; }

        /// <summary>
        /// Stores the OsdSimpleValue for use in this tab.
        /// </summary>
        /// <param name="osdPositionModel">The osd position model.</param>
        public void UpdateOsdPositionModel(OsdPositionModel osdPositionModel)
        {
            IsDirty = false;
            if (LocalOsdPositionModel != null)
            {
                previousAlignment = Alignment;
            }

            LocalOsdPositionModel = osdPositionModel;

            RefreshUI();
            previousAlignment = Alignment;
        }

        /// <summary>
        /// Raises property change notifications for all bound properties.
        /// </summary>
        private void RefreshUI()
        {
            OnPropertyChanged(nameof(BottomMargin));
            OnPropertyChanged(nameof(TopMargin));
            OnPropertyChanged(nameof(RightMargin));
            OnPropertyChanged(nameof(LeftMargin));
            OnPropertyChanged(nameof(Alignment));
            OnPropertyChanged(nameof(IsOsdScaled));
            OnPropertyChanged(nameof(BackgroundColour));
            OnPropertyChanged(nameof(IsBackgroundTransparent));
        }

        /// <summary>
        /// Adds the currently selected color to the left-hand list of recently used colors.
        /// If the selected color is already in the list, it is not added again.
        /// </summary>
        private void ColourPickerFocus()
        {
            if (RecentColours.Any(x => !x.Color.HasValue))
            {
                var nulls = RecentColours.Where(x => !x.Color.HasValue).ToList();
                if (nulls.Any() && RecentColours.All(x => x.Color != BackgroundColour))
                {
                    RecentColours.Add(new ColorItem(BackgroundColour, BackgroundColour.ToString()));
                }

                foreach (var c in nulls)
                    RecentColours.Remove(c);
            }
        }

        private void RecentColoursOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(nameof(BackgroundColour));
        }
    }
}
