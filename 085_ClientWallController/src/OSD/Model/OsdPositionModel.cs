/*
 * Bindable position and background settings for the on-screen display: margins, an alignment area,
 * scaling, and background colour or transparency. Every setter stores its value and raises
 * PropertyChanged unconditionally. OsdTranslator maps the whole object to and from
 * OsdBackgroundPositionDto.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Client.Domain.Annotations;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.WallController.OSD.Model
{
    public class OsdPositionModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Margins are plain ints with no range or sign check.
        /// </summary>
        private int leftMargin;
        private int rightMargin;
        private int topMargin;
        private int bottomMargin;
        /// <summary>
        /// Enum from the wall server service reference, passed through unchanged by OsdTranslator.
        /// </summary>
        private AlignmentArea alignment;
        private bool isOsdScaled;
        private Color backgroundColour;
        private bool isBackgroundTransparent;

        /// <summary>
        /// Defaults are zero margins, bottom-left alignment, scaling on, a transparent background,
        /// and an opaque colour because FromRgb sets alpha to 255.
        /// </summary>
        public OsdPositionModel()
        {
            BottomMargin = 0;
            TopMargin = 0;
            RightMargin = 0;
            LeftMargin = 0;
            Alignment = AlignmentArea.BottomLeft;
            IsOsdScaled = true;
            // Assigns the field, not the property, so unlike the other defaults this one raises no
            // PropertyChanged.
            isBackgroundTransparent = true;
            BackgroundColour = Color.FromRgb(79,128,255);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public int LeftMargin
        {
            get => leftMargin;
            set
            {
                leftMargin = value;
                OnPropertyChanged(nameof(LeftMargin));
            }
        }

        public int RightMargin
        {
            get => rightMargin;
            set
            {
                rightMargin = value;
                OnPropertyChanged(nameof(RightMargin));
            }
        }

        public int TopMargin
        {
            get => topMargin;
            set
            {
                topMargin = value;
                OnPropertyChanged(nameof(TopMargin));
            }
        }

        public int BottomMargin
        {
            get => bottomMargin;
            set
            {
                bottomMargin = value;
                OnPropertyChanged(nameof(BottomMargin));
            }
        }

        public AlignmentArea Alignment
        {
            get => alignment;
            set
            {
                alignment = value;
                OnPropertyChanged(nameof(Alignment));
            }
        }

        public bool IsOsdScaled
        {
            get => isOsdScaled;
            set
            {
                isOsdScaled = value;
                OnPropertyChanged(nameof(IsOsdScaled));
            }
        }

        public bool IsBackgroundTransparent
        {
            get => isBackgroundTransparent;
            set
            {
                isBackgroundTransparent = value;
                OnPropertyChanged(nameof(IsBackgroundTransparent));
            }
        }

        /// <summary>
        /// The colour is kept even while IsBackgroundTransparent is true; the two are stored
        /// independently.
        /// </summary>
        public Color BackgroundColour
        {
            get => backgroundColour;
            set
            {
                backgroundColour = value;
                OnPropertyChanged(nameof(BackgroundColour));
            }
        }
        
        /// <summary>
        /// Each setter passes nameof explicitly, so the CallerMemberName default is not relied on
        /// here.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
