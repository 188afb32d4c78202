/*
 * A toggle control holding three bool flags as dependency properties: switch visibility, global
 * and asset, all defaulting to false. The constructor sets the LayoutRoot element's DataContext to
 * the control, so its markup reads these flags directly.
 */
namespace Client.Resources.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// GlobalToggleSwitch.xaml 的交互逻辑
    /// </summary>
    public partial class GlobalToggleSwitch : UserControl
    {
        /// <summary>
        /// None of the three flags binds two-way by default, so bindings that must write back need
        /// Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty IsSwitchVisibleProperty =
                    DependencyProperty.Register("IsSwitchVisible", typeof (bool), typeof (GlobalToggleSwitch), new PropertyMetadata(false));

        public static readonly DependencyProperty IsGlobalProperty =
                    DependencyProperty.Register("IsGlobal", typeof (bool), typeof (GlobalToggleSwitch), new PropertyMetadata(false));

        public static readonly DependencyProperty IsAssetProperty =
                    DependencyProperty.Register("IsAsset", typeof (bool), typeof (GlobalToggleSwitch), new PropertyMetadata(false));


        public GlobalToggleSwitch()
        {
            this.InitializeComponent();
            // Setting this on LayoutRoot rather than on the control leaves the control's own
            // DataContext inherited from its parent. Outside bindings on IsGlobal and the other
            // flags therefore still target the parent's data.
            this.LayoutRoot.DataContext = this;
        }


        public bool IsSwitchVisible
        {
            get
            {
                return (bool) this.GetValue(IsSwitchVisibleProperty);
            }

            set
            {
                this.SetValue(IsSwitchVisibleProperty, value);
            }
        }

        public bool IsGlobal
        {
            get
            {
                return (bool) this.GetValue(IsGlobalProperty);
            }

            set
            {
                this.SetValue(IsGlobalProperty, value);
            }
        }

        public bool IsAsset
        {
            get
            {
                return (bool) this.GetValue(IsAssetProperty);
            }

            set
            {
                this.SetValue(IsAssetProperty, value);
            }
        }
    }
}
