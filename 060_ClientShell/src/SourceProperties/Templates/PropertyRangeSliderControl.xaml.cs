/*
 * Pushes a slider's value into the bound range view model, but batches rapid changes. Each value
 * change stores the value and raises a private event, which a Reactive Extensions pipeline
 * throttles and replays on the dispatcher. The view model receives only the value stored once 100
 * ms pass with no new change.
 */
using System;
using System.Reactive.Linq;
using System.Windows.Controls;
using Client.Shell.SourceProperties.ViewModels;
using System.Windows;

namespace Client.Shell.SourceProperties.Templates
{
    /// <summary>
    /// Interaction logic for PropertyRangeSliderControl.xaml
    /// </summary>
    public partial class PropertyRangeSliderControl : UserControl
    {
        /// <summary>
        /// Registered under the public property's name so XAML bindings can supply the view model;
        /// the default is null.
        /// </summary>
        private static readonly DependencyProperty SourcePropertyRangeInfoViewModelProperty =
          DependencyProperty.Register("SourcePropertyRangeInfoViewModel", typeof(SourcePropertyRangeInfoViewModel), typeof(PropertyRangeSliderControl),
          new PropertyMetadata(null));

        private readonly IObservable<object> windowMovedObservable;
        private double sliderValue;
        private event EventHandler UpdateSliderEvent;
        public PropertyRangeSliderControl()
        {
            InitializeComponent();

            windowMovedObservable = Observable.FromEventPattern(
                x => this.UpdateSliderEvent += x,
                x => this.UpdateSliderEvent -= x
            );

            // Throttle drops each event that another follows within 100 ms, and
            // ObserveOnDispatcher moves the surviving one back to the UI thread before the view
            // model is touched. Example: values 10, 11 and 12 arriving within 100 ms produce one
            // update, with 12.
            windowMovedObservable
                .Throttle(TimeSpan.FromMilliseconds(100))
                .ObserveOnDispatcher()
                .Subscribe(x => UpdateSliderValue());
        }

        public SourcePropertyRangeInfoViewModel SourcePropertyRangeInfoViewModel
        {
            get { return (SourcePropertyRangeInfoViewModel)GetValue(SourcePropertyRangeInfoViewModelProperty); }
            set { SetValue(SourcePropertyRangeInfoViewModelProperty, value); }
        }

        private void RangeBase_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!(sender is Slider sldr)) return;

            // Kept in a field because the throttled callback reads the latest value later, not
            // this event's arguments.
            this.sliderValue = sldr.Value;
            UpdateSliderEvent?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateSliderValue()
        {
            // The cast truncates toward zero, so a slider value of 12.7 becomes 12.
            this.SourcePropertyRangeInfoViewModel.PropertyValue = (int)this.sliderValue;
        }
    }
}
