using System;
using System.Windows;
using Client.Domain.Sources.Interfaces;
using Client.Mvvm;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SourceProperties;

namespace Client.Shell.SourceProperties.ViewModels
{
    public abstract class SourcePropertyInfoViewModelBase<T> : ViewModelBase, ISourcePropertyInfoViewModel
        where T : SourcePropertyInfo
    {
        protected T SourcePropertyInfo { get; private set; }

        /// <summary>
        /// Gets the PropertyInfo.
        /// </summary>
        public SourcePropertyInfo PropertyInfo => SourcePropertyInfo;

        public SourcePropertyIcon Icon => SourcePropertyInfo.Icon;
        public bool IsReadOnly => SourcePropertyInfo.IsReadOnly;
        public bool IsCopyableReadOnly => SourcePropertyInfo.IsCopyableReadOnly;
        public SourcePropertyType SourcePropertyType => SourcePropertyInfo.SourcePropertyType;
        public Guid SourceDefinitionId => SourcePropertyInfo.SourceDefinitionId;

        /// <summary>
        /// Shows the "preset linked" site flag, when the property is linked to the default value, and is still the same as the default value.
        /// </summary>
        public Visibility IsPresetLinkedFlagVisible
        {
            get
            {
                if (!SourcePropertyInfo.IsSourceDefault)
                {
                    return Visibility.Collapsed;
                }

                // This property has been left as the default value.
                return SourcePropertyInfo.IsSourceDefaultSet
                    ? Visibility.Hidden
                    : Visibility.Visible;
            }
        }

        /// <summary>
        /// Shows the "preset unlinked" site flag for a property that is linked to the default value, but has been changed. Will therefore no longer be linked (as unlinked/nolonger linked.)
        /// </summary>
        public Visibility IsPresetUnlinkedVisible
        {
            get
            {
                if (!SourcePropertyInfo.IsSourceDefault)
                {
                    return Visibility.Collapsed;
                }

                // This property has been left as the default value.
                return SourcePropertyInfo.IsSourceDefaultSet
                    ? Visibility.Visible
                    : Visibility.Hidden;
            }
        }

        /// <summary>
        /// Gets the source definition this property corresponds to and is located on.
        /// </summary>
        public ISourceDefinition SourceDefinition { get; private set; }

        private void RgbSourceDefinition_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(IRgbSourceDefinition.StreamUri)))
            {
                if (SourceDefinition is IRgbSourceDefinition sourceDefinition)
                {
                    Update(sourceDefinition.StreamUri);
                }
            }
        }

        protected virtual void Update(string newPropertyValue)
        {
        }

        public void Initialise(ISourceDefinition sourceDefinition, SourcePropertyInfo sourcePropertyInfo)
        {
            SourceDefinition = sourceDefinition;
            if (sourceDefinition is IRgbSourceDefinition && sourceDefinition is System.ComponentModel.INotifyPropertyChanged notifyingSourceDefinition)
            {
                notifyingSourceDefinition.PropertyChanged += RgbSourceDefinition_PropertyChanged;
            }

            Initialise((T)sourcePropertyInfo);
        }

        protected virtual void Initialise(T sourcePropertyInfo)
        {
            SourcePropertyInfo = sourcePropertyInfo;
        }

        public virtual void SetSourcePropertyCompleted()
        {
        }

        public virtual void ResetErrors()
        {
        }

        public virtual void ResetDefault()
        {
        }
    }
}
