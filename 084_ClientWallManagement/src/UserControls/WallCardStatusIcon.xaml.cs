/*
 * Shows a wall card's status icon from two dependency properties, a configuration state and an
 * operational state, and works out from them whether error icons appear. Changing either property
 * runs one shared static callback. That callback raises PropertyChanged for the computed
 * DisplayErrorIcons, so XAML bound to it reads the value again.
 */
namespace Client.WallManagement.UserControls
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows;

    using Client.WallManagement.Annotations;

    using Shared.Data.Enums;

    public partial class WallCardStatusIcon : INotifyPropertyChanged
    {
        public static readonly DependencyProperty WallConfigStateProperty = DependencyProperty.Register("WallConfigState", typeof(WallConfigState), typeof(WallCardStatusIcon), new PropertyMetadata(WallConfigState.Unknown, PropertyChangedCallback));
        public static readonly DependencyProperty WallOperationalStateProperty = DependencyProperty.Register("WallOperationalState", typeof(WallOperationalState), typeof(WallCardStatusIcon), new PropertyMetadata(WallOperationalState.Unknown, PropertyChangedCallback));

        public WallCardStatusIcon()
        {
            this.InitializeComponent();
            // The control is its own data context, so binding paths in its XAML resolve against
            // these properties.
            this.DataContext = this;
        }

        #region Properties
        public WallConfigState WallConfigState
        {
            get { return (WallConfigState) this.GetValue(WallConfigStateProperty); }
            set { this.SetValue(WallConfigStateProperty, value); }
        }

        public WallOperationalState WallOperationalState
        {
            get { return (WallOperationalState) this.GetValue(WallOperationalStateProperty); }
            set { this.SetValue(WallOperationalStateProperty, value); }
        }

        public bool DisplayErrorIcons
        {
            get
            {
                // Error icons show only once the configuration state is known and the wall is not
                // at Optimum; an Unknown configuration state gives false whatever the operational
                // state is.
                return this.WallConfigState != WallConfigState.Unknown && this.WallOperationalState != WallOperationalState.Optimum;
            }
        }
        #endregion

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// Both dependency properties share this callback; DisplayErrorIcons has no setter, so this
        /// is the only thing that tells bindings its value may have changed.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((WallCardStatusIcon)d).OnPropertyChanged(nameof(DisplayErrorIcons));
        }
    }
}
