/*
 * Wraps an integer-valued source property whose choices come from an EnumList of EnumContainer
 * entries. It keeps SelectedEnum and PropertyValue in step: choosing a different entry writes its
 * Value through the PropertyValue setter. Initialise translates the entry names in place. On
 * properties that have a source default, an edit marks that default as overridden, and
 * ResetDefault restores the default and clears the mark.
 */
using Core.Language.Interface.Language;
using Server.WebAPI.Interface.Models.SourceProperties;
using System.Collections.Generic;

namespace Client.Shell.SourceProperties.ViewModels
{
    public class SourcePropertyEnumInfoViewModel : SourcePropertyInfoViewModelBase<SourcePropertyEnumInfo>
    {
        private EnumContainer selectedEnum;

        public SourcePropertyEnumInfoViewModel()
        {
        }

        public List<EnumContainer> EnumList
        {
            get { return this.SourcePropertyInfo.EnumList; }
        }

        public int PropertyValue
        {
            get { return this.SourcePropertyInfo.PropertyValue; }
            set
            {
                // Writing the same value again raises nothing and leaves IsSourceDefaultSet
                // unchanged.
                if (this.SourcePropertyInfo.PropertyValue == value)
                    return;
                this.SourcePropertyInfo.PropertyValue = value;
                // Only source-default properties track an override. Marking it changes the base
                // class preset flags, so both are re-announced.
                if (this.SourcePropertyInfo.IsSourceDefault)
                {
                    this.SourcePropertyInfo.IsSourceDefaultSet = true;
                    this.OnPropertyChanged(nameof (IsPresetLinkedFlagVisible));
                    this.OnPropertyChanged(nameof (IsPresetUnlinkedVisible));
                }

                this.OnPropertyChanged(nameof (PropertyValue));
            }
        }

        public EnumContainer SelectedEnum
        {
            get { return this.selectedEnum; }

            set
            {
                if (this.selectedEnum == value)
                    return;
                this.selectedEnum = value;
                // A null selection leaves the value unchanged. An entry whose Value already
                // matches only updates the selection, so the default-set flag is not touched.
                if (this.selectedEnum != null && this.selectedEnum.Value != this.PropertyValue)
                    this.PropertyValue = this.selectedEnum.Value;
                this.OnPropertyChanged(nameof (SelectedEnum));
            }
        }

        /// <summary>
        /// Uses each entry's current name as both the lookup key and the fallback text.
        /// </summary>
        public void Initialise(ITranslate translate)
        {
            foreach (EnumContainer enumContainer in this.EnumList)
            {
                enumContainer.Name = translate.Element("SourcePropertiesEnumDropDowns", enumContainer.Name, enumContainer.Name);
            }
        }

        /// <summary>
        /// Has no effect unless the property has a source default. It writes DefaultValue to the
        /// model directly, so all three notifications are raised even when the value was already
        /// the default.
        /// </summary>
        public override void ResetDefault()
        {
            if (!this.SourcePropertyInfo.IsSourceDefault)
                return;
            this.SourcePropertyInfo.PropertyValue = this.SourcePropertyInfo.DefaultValue;
            this.SourcePropertyInfo.IsSourceDefaultSet = false;
            this.OnPropertyChanged(nameof (IsPresetLinkedFlagVisible));
            this.OnPropertyChanged(nameof (IsPresetUnlinkedVisible));
            this.OnPropertyChanged(nameof (PropertyValue));
        }
    }
}
