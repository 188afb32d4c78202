/*
 * Edits an integer source property, passing its Min, Max and Units through for display. It shows
 * the preset linked or unlinked flag as the value is edited or reset to its default.
 */
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SourceProperties;

namespace Client.Shell.SourceProperties.ViewModels
{
    public class SourcePropertyIntInfoViewModel : SourcePropertyInfoViewModelBase<SourcePropertyIntInfo>
    {
        public int PropertyValue
        {
            get => SourcePropertyInfo.PropertyValue;
            set
            {
                // An equal value returns before the flags are touched, so setting the same number
                // does not mark the property as changed.
                if (SourcePropertyInfo.PropertyValue == value)
                {
                    return;
                }

                SourcePropertyInfo.PropertyValue = value;

                // Relink flag if its the same as the default
                if (SourcePropertyInfo.IsSourceDefault)
                {
                    // With IsSourceDefaultSet true, the base getters show the unlinked flag and
                    // hide the linked one. Unlike the range property, no Min or Max clamp is
                    // applied here.
                    SourcePropertyInfo.IsSourceDefaultSet = true;
                    OnPropertyChanged(nameof(IsPresetLinkedFlagVisible));
                    OnPropertyChanged(nameof(IsPresetUnlinkedVisible));
                }

                OnPropertyChanged();
            }
        }

        public int Min => SourcePropertyInfo.Min;
        public int Max => SourcePropertyInfo.Max;
        public UnitsType Units => SourcePropertyInfo.Units;

        public bool DisplayUnits => Units != UnitsType.None;

        public override void ResetDefault()
        {
            // Properties that are not preset-linked keep their current value.
            if (!SourcePropertyInfo.IsSourceDefault)
            {
                return;
            }

            // The value is written to the model directly, so the setter's flag logic is bypassed.
            // Clearing IsSourceDefaultSet makes the linked flag visible again.
            SourcePropertyInfo.PropertyValue = SourcePropertyInfo.DefaultValue;
            SourcePropertyInfo.IsSourceDefaultSet = false;
            OnPropertyChanged(nameof(IsPresetLinkedFlagVisible));
            OnPropertyChanged(nameof(IsPresetUnlinkedVisible));
            OnPropertyChanged(nameof(PropertyValue));
        }
    }
}
