/*
 * Exposes a boolean source property for binding and tracks whether a source default has been
 * overridden: changing a default-backed value marks it as set, and ResetDefault restores
 * DefaultValue and clears that mark.
 */
using Server.WebAPI.Interface.Models.SourceProperties;

namespace Client.Shell.SourceProperties.ViewModels
{
    public class SourcePropertyBoolInfoViewModel : SourcePropertyInfoViewModelBase<SourcePropertyBoolInfo>
    {
        public bool PropertyValue
        {
            get { return SourcePropertyInfo.PropertyValue; }
            set
            {
                if (SourcePropertyInfo.PropertyValue == value)
                {
                    return;
                }

                SourcePropertyInfo.PropertyValue = value;

                // For default-backed properties every real change flags the override and refreshes
                // both preset visibility properties.
                if (SourcePropertyInfo.IsSourceDefault)
                {
                    SourcePropertyInfo.IsSourceDefaultSet = true;

                    OnPropertyChanged("IsPresetLinkedFlagVisible");
                    OnPropertyChanged("IsPresetUnlinkedVisible");
                }

                OnPropertyChanged("PropertyValue");
            }
        }

        public override void ResetDefault()
        {
            // Properties without a source default are left untouched.
            if (!SourcePropertyInfo.IsSourceDefault)
            {
                return;
            }

            SourcePropertyInfo.PropertyValue = SourcePropertyInfo.DefaultValue;
            SourcePropertyInfo.IsSourceDefaultSet = false;

            OnPropertyChanged("IsPresetLinkedFlagVisible");
            OnPropertyChanged("IsPresetUnlinkedVisible");

            OnPropertyChanged("PropertyValue");
        }
    }
}
