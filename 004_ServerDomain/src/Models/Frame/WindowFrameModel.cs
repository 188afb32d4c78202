using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Server.Domain.Models.Frame
{
    /// <summary>
    /// Window frame model.
    /// </summary>
    public class WindowFrameModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Colour frame style name.
        /// </summary>
        private ColourFrameStyle colourFrameStyle;

        /// <summary>
        /// User defined frame colour.
        /// </summary>
        private System.Drawing.Color userDefinedColour;

        /// <summary>
        /// Window frame constructor.
        /// </summary>
        public WindowFrameModel()
        {
            this.ColourFrameStyle = ColourFrameStyle.Wall;
            UserDefinedColour = System.Drawing.Color.FromArgb(255, 0, 0);
        }

        /// <summary>
        /// Property changed for binding.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Colour frame style for a window.
        /// </summary>
        public ColourFrameStyle ColourFrameStyle
        {
            get => colourFrameStyle;

            set
            {
                if (colourFrameStyle == value)
                    return;

                colourFrameStyle = value;
                OnPropertyChanged("ColourFrameStyle");
            }
        }

        /// <summary>
        /// User defined frame colour.
        /// </summary>
        public System.Drawing.Color UserDefinedColour
        {
            get => userDefinedColour;

            set
            {
                if (userDefinedColour == value)
                    return;

                userDefinedColour = value;
                OnPropertyChanged("UserDefinedColour");
            }
        }

        /// <summary>
        /// Update window frame model.
        /// </summary>
        public void UpdateModel(WindowFrameModel frameModel)
        {
            colourFrameStyle = frameModel.ColourFrameStyle;
            userDefinedColour = frameModel.UserDefinedColour;
            OnPropertyChanged("ColourFrameStyle");
            OnPropertyChanged("UserDefinedColour");
        }

        /// <summary>
        /// Report a binding update has occured.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
