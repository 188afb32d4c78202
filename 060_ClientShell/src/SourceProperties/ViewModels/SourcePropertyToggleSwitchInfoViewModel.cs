/*
 * Edits a boolean property shown as a switch with a label on each side. Edits and ResetDefault
 * update the preset linked or unlinked flags in the same way as the integer property.
 */
using Server.WebAPI.Interface.Models.SourceProperties;

namespace Client.Shell.SourceProperties.ViewModels
{
    public class SourcePropertyToggleSwitchInfoViewModel : SourcePropertyInfoViewModelBase<SourcePropertyToggleSwitchInfo>
    {
        public string LeftHandLabel => SourcePropertyInfo.LeftHandLabel;
        public string RightHandLabel => SourcePropertyInfo.RightHandLabel;

        public bool PropertyValue
        {
            get => SourcePropertyInfo.PropertyValue;
            set
            {
                // Setting the same value returns before the flags change, so the preset link is
                // kept.
                if (SourcePropertyInfo.PropertyValue == value)
                {
                    return;
                }

                SourcePropertyInfo.PropertyValue = value;

                // Relink flag if its the same as the default
                if (SourcePropertyInfo.IsSourceDefault)
                {
                    // Flipping the switch on a preset-linked property marks it as changed, which
                    // shows the unlinked flag.
                    SourcePropertyInfo.IsSourceDefaultSet = true;
                    OnPropertyChanged(nameof(IsPresetLinkedFlagVisible));
                    OnPropertyChanged(nameof(IsPresetUnlinkedVisible));
                }

                OnPropertyChanged();
            }
        }

        public override void ResetDefault()
        {
            if (!SourcePropertyInfo.IsSourceDefault)
            {
                return;
            }

            // The default is written to the model directly, then the linked flag is restored and
            // all three bindings are refreshed.
            SourcePropertyInfo.PropertyValue = SourcePropertyInfo.DefaultValue;
            SourcePropertyInfo.IsSourceDefaultSet = false;
            OnPropertyChanged(nameof(IsPresetLinkedFlagVisible));
            OnPropertyChanged(nameof(IsPresetUnlinkedVisible));
            OnPropertyChanged(nameof(PropertyValue));
        }
    }
}
