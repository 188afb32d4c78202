/*
 * A bindable font setting. Each property setter stores its value and raises PropertyChanged with
 * no equality check, so assigning an unchanged value still notifies listeners.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Client.Domain.Annotations;

namespace Client.WallController.OSD.Model
{
    public class OsdFontModel :INotifyPropertyChanged
    {
        private bool isBold;
        private bool isItalic;
        private bool isUnderlined;
        /// <summary>
        /// No range check is made; any int is stored as given.
        /// </summary>
        private int fontSize;
        private Color fontColour;
        private string fontName;

        /// <summary>
        /// Defaults are regular weight, no styling, size 12, an opaque colour (FromRgb sets alpha
        /// to 255) and an empty font name. Every default goes through the setters.
        /// </summary>
        public OsdFontModel()
        {
            IsBold = false;
            IsItalic = false;
            IsUnderlined = false;
            FontSize = 12;
            FontColour = Color.FromRgb(79,128,255);
            FontName = string.Empty;
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        public bool IsBold
        {
            get => isBold;
            set
            {
                isBold = value;
                OnPropertyChanged(nameof(IsBold));
            }
        }
        public bool IsItalic
        {
            get => isItalic;
            set
            {
                isItalic = value;
                OnPropertyChanged(nameof(IsItalic));
            }
        }
        public bool IsUnderlined
        {
            get => isUnderlined;
            set
            {
                isUnderlined = value;
                OnPropertyChanged(nameof(IsUnderlined));
            }
        }
        public int FontSize
        {
            get => fontSize;
            set
            {
                fontSize = value;
                OnPropertyChanged(nameof(FontSize));
            }
        }
        /// <summary>
        /// Stored as a WPF Color including alpha; OsdTranslator copies all four channels to and
        /// from the DTO.
        /// </summary>
        public Color FontColour
        {
            get => fontColour;
            set
            {
                fontColour = value;
                OnPropertyChanged(nameof(FontColour));
            }
        }
        public string FontName
        {
            get => fontName;
            set
            {
                fontName = value;
                OnPropertyChanged(nameof(FontName));
            }
        }
        
        /// <summary>
        /// Every setter here passes nameof explicitly, so the CallerMemberName default is not
        /// relied on and listeners receive the exact property name.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

      
    }
}
