/*
 * A plain user control that holds an ISourceInstance and exposes its Unloaded event through
 * IProviderSourceWrapper.
 */
using System.Windows;
using System.Windows.Controls;
using Server.Domain.Models.Sources;

namespace Server.Provider.Utility {
    /// <summary>
    /// Interaction logic for ProviderSourceWrapper.xaml
    /// </summary>
    public partial class ProviderSourceWrapper : UserControl, IProviderSourceWrapper
    {
        public ProviderSourceWrapper()
        {
            InitializeComponent();
        }

        public ISourceInstance SourceInstance { get; set; }

        /// <summary>
        /// Forwards subscriptions to the control's own Unloaded event.
        /// </summary>
        event RoutedEventHandler IProviderSourceWrapper.Unloaded
        {
            add => Unloaded += value;
            remove => Unloaded -= value;
        }
    }
}
