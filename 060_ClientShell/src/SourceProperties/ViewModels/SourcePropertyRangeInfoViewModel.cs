/*
 * Edits an integer property through a slider. The slider reports a double through
 * ValueChangedCommand, which is truncated to an int, clamped to Minimum..Maximum and stored.
 * Preset linked or unlinked flags are updated as for the other typed properties.
 */
using Client.Mvvm.Commands;
using Server.WebAPI.Interface.Models.SourceProperties;

namespace Client.Shell.SourceProperties.ViewModels
{
    public class SourcePropertyRangeInfoViewModel : SourcePropertyInfoViewModelBase<SourcePropertyRangeInfo>
    {
        public SourcePropertyRangeInfoViewModel()
        {
            ValueChangedCommand = new RelayCommand<double>((d) =>
            {
                // The cast truncates toward zero, so 42.9 becomes 42 and -0.5 becomes 0.
                PropertyValue = (int)d;
            });
        }

        /// <summary>
        ///     Gets the command that needs to be called after the value of the slider changes.
        /// </summary>
        public RelayCommand<double> ValueChangedCommand { get; }

        public int DefaultValue => SourcePropertyInfo.DefaultValue;

        public int Minimum
        {
            get => SourcePropertyInfo.Minimum;
            set
            {
                // Changing a bound does not re-clamp the current PropertyValue.
                SourcePropertyInfo.Minimum = value;
                OnPropertyChanged();
            }
        }

        public int Maximum
        {
            get => SourcePropertyInfo.Maximum;
            set
            {
                SourcePropertyInfo.Maximum = value;
                OnPropertyChanged();
            }
        }

        public int PropertyValue
        {
            get => SourcePropertyInfo.PropertyValue;
            set
            {
                // The equality check runs before clamping. With Maximum 100 and current value 100,
                // setting 150 passes this check, is clamped to 100, and still raises the change
                // and relinks the flags.
                if (SourcePropertyInfo.PropertyValue == value)
                {
                    return;
                }

                // Maximum is applied before Minimum. If Minimum is 10 and Maximum is 5, a value of
                // 7 becomes 5 and then 10, so Minimum wins.
                if (value > Maximum)
                {
                    value = Maximum;
                }

                if (value < Minimum)
                {
                    value = Minimum;
                }

                SourcePropertyInfo.PropertyValue = value;

                // Relink flag if its the same as the default
                if (SourcePropertyInfo.IsSourceDefault)
                {
                    SourcePropertyInfo.IsSourceDefaultSet = true;
                    OnPropertyChanged(nameof(IsPresetLinkedFlagVisible));
                    OnPropertyChanged(nameof(IsPresetUnlinkedVisible));
                }

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This uses integer division, so the result is a tenth of Maximum rounded down to a
        /// multiple of 10. Maximum 1000 gives 100, 150 gives 10, 99 gives 0 and falls back to 10,
        /// and 0 or below gives 10.
        /// </summary>
        public int TickFrequency => Maximum > 0 && Maximum / 100 * 10 > 0 ? Maximum / 100 * 10 : 10;

        public override void ResetDefault()
        {
            if (!SourcePropertyInfo.IsSourceDefault)
            {
                return;
            }

            // The default is written without clamping to Minimum and Maximum.
            SourcePropertyInfo.PropertyValue = SourcePropertyInfo.DefaultValue;
            SourcePropertyInfo.IsSourceDefaultSet = false;
            OnPropertyChanged(nameof(IsPresetLinkedFlagVisible));
            OnPropertyChanged(nameof(IsPresetUnlinkedVisible));
            OnPropertyChanged(nameof(PropertyValue));
        }
    }
}
