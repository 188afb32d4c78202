/*
 * Edits a text property, validating each input through the optional ValidateSourceOpen delegate
 * and reporting the results through INotifyDataErrorInfo. A rejected value is still written to the
 * model so the user sees it, but OriginalValue keeps the last accepted text, and ResetErrors puts
 * that text back. For RGB sources the base class pushes StreamUri changes in through Update, which
 * replaces both the value and OriginalValue without validation.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Client.Domain.Models;
using Core.Utility;
using Server.WebAPI.Interface.Models.SourceProperties;

namespace Client.Shell.SourceProperties.ViewModels
{
    public class SourcePropertyStringInfoViewModel : SourcePropertyInfoViewModelBase<SourcePropertyStringInfo>, INotifyDataErrorInfo
    {
        /// <summary>
        /// Replaced on every validation, either by the delegate's result or by an empty model when
        /// there is no delegate or it returns null.
        /// </summary>
        private SourcePropertyValidationModel validation;
        private string tooltipText;
        private string hintText;

        public SourcePropertyStringInfoViewModel()
        {
            validation = new SourcePropertyValidationModel();
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public bool HasErrors => validation.HasErrors;

        /// <summary>
        /// Receives this view model and the candidate text; the returned model's HasErrors decides
        /// whether the input is rejected.
        /// </summary>
        public Func<SourcePropertyStringInfoViewModel, string, SourcePropertyValidationModel> ValidateSourceOpen { get; set; }

        /// <summary>
        /// The last accepted text, set by Initialise, Update and SetSourcePropertyCompleted.
        /// ResetErrors restores it.
        /// </summary>
        public string OriginalValue { get; private set; }

        public string PropertyValue
        {
            get => SourcePropertyInfo.PropertyValue;
            set
            {
                // For rejected input, the text is kept and the tooltip gets the full errors, but
                // no PropertyChanged is raised for PropertyValue.
                if (ValidateInput(value))
                {
                    SourcePropertyInfo.PropertyValue = value;
                    UpdatedToolTipWithErrors();
                    return;
                }

                // Errors are cleared before the equality check, so re-entering the current text
                // still removes an earlier error state.
                ValidationReset();

                if (SourcePropertyInfo.PropertyValue == value)
                {
                    return;
                }

                SourcePropertyInfo.PropertyValue = value;

                // Clear error tooltip
                TooltipText = SourcePropertyInfo.PropertyValue;

                // Typing back the original text stores it without raising PropertyChanged for
                // PropertyValue.
                if (OriginalValue == value)
                {
                    return;
                }

                OnPropertyChanged();
            }
        }

        public string HintText
        {
            get => hintText;
            set
            {
                hintText = value;
                OnPropertyChanged();
            }
        }

        public string TooltipText
        {
            get => tooltipText;
            private set
            {
                if (tooltipText == value)
                {
                    return;
                }

                // A null or empty tooltip falls back to HintText. The early-return check compares
                // against the stored tooltip, not the substituted one.
                tooltipText = ValueGuard.IsNullOrEmpty(value) ? HintText : value;
                OnPropertyChanged();
            }
        }

        public string ErrorMessage => GenerateCombinedErrorMessage();

        protected override void Initialise(SourcePropertyStringInfo sourcePropertyStringInfo)
        {
            base.Initialise(sourcePropertyStringInfo);
            OriginalValue = sourcePropertyStringInfo.PropertyValue;
            TooltipText = sourcePropertyStringInfo.PropertyValue;
            HintText = string.Empty;
        }

        /// <summary>
        /// Called by the base class when an RGB source's StreamUri changes. The new text skips
        /// validation and becomes the accepted original.
        /// </summary>
        protected override void Update(string newPropertyValue)
        {
            OriginalValue = newPropertyValue;
            TooltipText = newPropertyValue;
            SourcePropertyInfo.PropertyValue = newPropertyValue;
            OnPropertyChanged(nameof(PropertyValue));
        }

        public IEnumerable GetErrors(string propertyName)
        {
            // Only PropertyValue carries errors, and they are the short messages; the full
            // messages go into the tooltip.
            if (propertyName == nameof(PropertyValue))
            {
                return validation.ShortenError;
            }

            return null;
        }

        public override void ResetErrors()
        {
            // This is captured before ValidationReset clears it, so the value change is raised
            // only when a rejected value was on screen.
            var rejectedValueShown = HasErrors;
            SourcePropertyInfo.PropertyValue = OriginalValue;
            ValidationReset();
            if (rejectedValueShown)
            {
                OnPropertyChanged(nameof(PropertyValue));
            }
        }

        public override void SetSourcePropertyCompleted()
        {
            // Set the OriginalValue for validating if anything is changed.
            OriginalValue = PropertyValue;
            // The value just saved becomes the new baseline; the error properties are raised again
            // so bindings refresh.
            OnPropertyChanged(nameof(HasErrors));
            OnPropertyChanged(nameof(ErrorMessage));
        }

        private void ValidationReset()
        {
            validation?.Reset();
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(nameof(PropertyValue)));
            TooltipText = SourcePropertyInfo.PropertyValue;

            OnPropertyChanged(nameof(HasErrors));
            OnPropertyChanged(nameof(ErrorMessage));
        }

        private bool ValidateInput(string value)
        {
            if (validation == null)
            {
                validation = new SourcePropertyValidationModel();
            }

            // The reset and the first ErrorsChanged clear the old errors from the view before the
            // new result is raised by the second ErrorsChanged.
            validation.Reset();
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(nameof(PropertyValue)));
            validation = ValidateSourceOpen?.Invoke(this, value) ?? new SourcePropertyValidationModel();
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(nameof(PropertyValue)));

            OnPropertyChanged(nameof(HasErrors));
            OnPropertyChanged(nameof(ErrorMessage));

            // True means the input was rejected.
            return validation != null && validation.HasErrors;
        }

        private void UpdatedToolTipWithErrors()
        {
            TooltipText = SourcePropertyInfo.PropertyValue;

            // Each full error goes on its own line after the value, so "abc" with errors e1 and e2
            // gives "abc\ne1\ne2".
            foreach (var error in validation.FullErrors)
            {
                TooltipText = TooltipText + "\n" + error;
            }
        }

        private string GenerateCombinedErrorMessage()
        {
            var combinedErrorMessage = string.Empty;

            // The short errors are joined with newlines and no trailing newline; when there are no
            // errors the result is an empty string.
            foreach (var errorMessage in validation.ShortenError)
            {
                if (combinedErrorMessage != string.Empty)
                {
                    combinedErrorMessage += "\n";
                }

                combinedErrorMessage += errorMessage;
            }

            return combinedErrorMessage;
        }
    }
}
