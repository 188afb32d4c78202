/*
 * A labelled toggle control that exposes its two labels, checked state and toggle command as
 * dependency properties. The constructor points the inner grid's DataContext at the control
 * itself, so bindings inside that grid resolve against these properties.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Client.Resources.Controls
{
    public partial class DpToggleButton : UserControl
    {
        /// <summary>
        /// Both label registrations are private fields, but the public wrappers still reach them
        /// through GetValue and SetValue. Both labels default to null.
        /// </summary>
        private static readonly DependencyProperty PositiveLabelProperty = DependencyProperty.Register("PositiveLabel", typeof(string), typeof(DpToggleButton), new PropertyMetadata((object)null));
        private static readonly DependencyProperty NegativeLabelProperty = DependencyProperty.Register("NegativeLabel", typeof(string), typeof(DpToggleButton), new PropertyMetadata((object)null));
        /// <summary>
        /// Plain PropertyMetadata does not bind two-way by default, so a binding that must push
        /// IsChecked back to its source has to set Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool), typeof(DpToggleButton), new PropertyMetadata(false));
        public static readonly DependencyProperty ToggleSwitchCommandProperty = DependencyProperty.Register("ToggleSwitchCommand", typeof(ICommand), typeof(DpToggleButton), new PropertyMetadata((object)null));

        public DpToggleButton()
        {
            this.InitializeComponent();
            // Only the inner grid gets this DataContext. The control keeps its inherited one, so
            // bindings placed on the control from outside still resolve against the parent's data.
            this.DpToggleButtonTopGrid.DataContext = this;
        }

        public string NegativeLabel
        {
            get
            {
                return (string)this.GetValue(NegativeLabelProperty);
            }
            set
            {
                this.SetValue(NegativeLabelProperty, value);
            }
        }

        public string PositiveLabel
        {
            get
            {
                return (string)this.GetValue(PositiveLabelProperty);
            }
            set
            {
                this.SetValue(PositiveLabelProperty, value);
            }
        }

        public ICommand ToggleSwitchCommand
        {
            get
            {
                return (ICommand)this.GetValue(ToggleSwitchCommandProperty);
            }
            set
            {
                this.SetValue(ToggleSwitchCommandProperty, value);
            }
        }

        public bool IsChecked
        {
            get
            {
                return (bool)this.GetValue(IsCheckedProperty);
            }
            set
            {
                this.SetValue(IsCheckedProperty, value);
            }
        }
    }
}
