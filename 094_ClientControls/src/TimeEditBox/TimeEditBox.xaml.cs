/*
 * Edits a time of day as three digit-only text fields bound to Hour, Minute and Second, kept in
 * step with a TimeSpan Time property. Setting Time splits it into two-digit strings, and editing a
 * field reparses all three into Time. A static flag stops the split from feeding back into the
 * parse. Typing, space and pasting are filtered to digits, and the IDataErrorInfo indexer
 * range-checks the fields and mirrors the outcome into HasValidationErrors and its event.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

namespace Client.Controls.TimeEditBox
{
    /// <summary>
    ///     Interaction logic for TimeEditBox.xaml
    /// </summary>
    public partial class TimeEditBox : IDataErrorInfo
    {
        public static readonly DependencyProperty TimeProperty = DependencyProperty.Register("Time",
            typeof(TimeSpan), typeof(TimeEditBox), new PropertyMetadata(new TimeSpan(0, 0, 0, 0), OnValueChanged));

        public static readonly DependencyProperty HourProperty = DependencyProperty.Register("Hour",
            typeof(string), typeof(TimeEditBox), new PropertyMetadata("00", OnTimeChanged));

        public static readonly DependencyProperty MinuteProperty = DependencyProperty.Register("Minute",
            typeof(string), typeof(TimeEditBox), new PropertyMetadata("00", OnTimeChanged));

        public static readonly DependencyProperty SecondProperty = DependencyProperty.Register("Second",
            typeof(string), typeof(TimeEditBox), new PropertyMetadata("00", OnTimeChanged));

        public static readonly DependencyProperty HasValidationErrorsProperty = DependencyProperty.Register("HasValidationErrors",
            typeof(bool), typeof(TimeEditBox), new PropertyMetadata(false));

        /// <summary>
        /// Static, so shared by every TimeEditBox instance; while it is true, OnTimeChanged ignores
        /// field changes made by OnValueChanged.
        /// </summary>
        private static bool initialisingTimeField;

        public TimeEditBox()
        {
            // Constructing any instance resets the shared flag.
            initialisingTimeField = false;

            InitializeComponent();
            // Pastes into each field go through OnPaste, since the PreviewTextInput filter does
            // not see pasted text.
            DataObject.AddPastingHandler(HoursEdit, OnPaste);
            DataObject.AddPastingHandler(MinutesEdit, OnPaste);
            DataObject.AddPastingHandler(SecondsEdit, OnPaste);
        }

        public event EventHandler HasValidationErrorsChanged;

        public TimeSpan Time
        {
            get => (TimeSpan)GetValue(TimeProperty);
            set => SetValue(TimeProperty, value);
        }

        public string Hour
        {
            get => (string)GetValue(HourProperty);
            set => SetValue(HourProperty, value);
        }

        public string Minute
        {
            get => (string)GetValue(MinuteProperty);
            set => SetValue(MinuteProperty, value);
        }

        public string Second
        {
            get => (string)GetValue(SecondProperty);
            set => SetValue(SecondProperty, value);
        }

        public bool HasValidationErrors
        {
            get => (bool)GetValue(HasValidationErrorsProperty);
            set => SetValue(HasValidationErrorsProperty, value);
        }

        public string Error { get; set; } = string.Empty;

        /// <summary>
        /// Ignores columnName, so every query validates all three fields: digits only, hours 0 to
        /// 23, and minutes and seconds 0 to 59, so "24" or "60" fails. Each query also sets
        /// HasValidationErrors with SetCurrentValue, which keeps any binding on it, and raises
        /// HasValidationErrorsChanged even when the value did not change. It returns "Failed" or an
        /// empty string.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                bool ValidationPassed()
                {
                    if (!IsTextAllowed(Hour) || !IsTextAllowed(Minute) || !IsTextAllowed(Second))
                    {
                        return false;
                    }

                    if (string.IsNullOrEmpty(Hour) || string.IsNullOrWhiteSpace(Hour))
                    {
                        return false;
                    }

                    if (string.IsNullOrEmpty(Minute) || string.IsNullOrWhiteSpace(Minute))
                    {
                        return false;
                    }

                    if (string.IsNullOrEmpty(Second) || string.IsNullOrWhiteSpace(Second))
                    {
                        return false;
                    }

                    var hours = int.Parse(Hour);
                    var minutes = int.Parse(Minute);
                    var seconds = int.Parse(Second);

                    if (hours < 0 || hours > 23 || minutes < 0 || minutes > 59 || seconds < 0 || seconds > 59)
                    {
                        return false;
                    }

                    return true;
                }

                var validationPassed = ValidationPassed();
                SetCurrentValue(HasValidationErrorsProperty, !validationPassed);
                HasValidationErrorsChanged?.Invoke(this, EventArgs.Empty);
                return validationPassed ? string.Empty : "Failed";
            }
        }

        /// <summary>
        /// Only the hours, minutes and seconds components reach the fields; days and milliseconds
        /// are dropped, so 1.02:03:04 shows 02, 03 and 04.
        /// </summary>
        private static void OnValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (obj is not TimeEditBox timeEditBox)
            {
                return;
            }


            var hour = ((TimeSpan)e.NewValue).Hours;
            var minute = ((TimeSpan)e.NewValue).Minutes;
            var second = ((TimeSpan)e.NewValue).Seconds;

            // The flag guards the three writes so that each one does not reparse a half-updated
            // set of fields back into Time.
            initialisingTimeField = true;
            timeEditBox.Hour = hour.ToString("D2");
            timeEditBox.Minute = minute.ToString("D2");
            timeEditBox.Second = second.ToString("D2");
            initialisingTimeField = false;
        }

        private static void OnTimeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (obj is not TimeEditBox timeEditBox || initialisingTimeField)
            {
                return;
            }


            // The day part is fixed at 00, so "07", "05" and "30" parse to 7:05:30. If parsing
            // fails, as with minute "75", Time keeps its last value. When a parse changes Time,
            // OnValueChanged rewrites the fields in two-digit form.
            if (TimeSpan.TryParse($"00:{timeEditBox.Hour}:{timeEditBox.Minute}:{timeEditBox.Second}",  out var time))
            {
                timeEditBox.Time = time;
            }
        }

        private void RestrictInputValue_OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Rejects any typed chunk that is not entirely digits.
            e.Handled = !IsTextAllowed(e.Text);
        }

        /// <summary>
        /// Needs at least one digit, so an empty string does not match.
        /// </summary>
        private static bool IsTextAllowed(string text)
        {
            var regex = new Regex("^[0-9]+$"); //regex that matches allowed text
            return regex.IsMatch(text);
        }

        private void RestrictInputValue_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space is rejected at key level, alongside the text-input filter.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            // Data without Unicode text is left to the default paste handling.
            if (!e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
            {
                return;
            }

            // Cancels the whole paste if any character is not a digit, as with "12:30".
            if (!IsTextAllowed(e.SourceDataObject.GetData(DataFormats.UnicodeText) as string))
            {
                e.CancelCommand();
            }
        }
    }
}
