/*
 * Inserts variable text into the OSD text box, either from the drop-down and its button or from
 * menu items, and keeps the caret just after the inserted text. Each insert handler stores the
 * target caret and sets a flag before it assigns Text. Assigning Text raises TextChanged, which
 * restores that caret, clears the flag and scrolls the caret into view.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Client.WallController.OSD.Model;

namespace Client.Shell.Views.OSD
{
    public partial class OsdTextOptionView : UserControl
    {
        /// <summary>
        /// Set just before a Text change made in code, so the next TextChanged moves the caret to
        /// the saved position instead of leaving it where the text reset put it.
        /// </summary>
        private bool variableButtonPressed;
        /// <summary>
        /// Caret index to restore after an insert: the old caret plus the length of the inserted
        /// text.
        /// </summary>
        private int caret;

        public OsdTextOptionView()
        {
            InitializeComponent();
        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            variableButtonPressed = true;
            OsdTextEntryField.Focus();

            // With no variable selected the flag is cleared again, because no text change follows.
            if (!(VariablesDropDown.SelectedItem is VariablesModel selectedVariable))
            {
                variableButtonPressed = false;
                return;
            }

            caret = OsdTextEntryField.CaretIndex;

            try
            {
                // Example: for text "abc" with the caret at 1, a three-character variable gives
                // "a" + variable + "bc" and a caret of 4, just after the variable. The caret is
                // raised before Insert, so the raised value is kept even when the catch appends
                // the text instead.
                caret = caret + selectedVariable.Variables.Length;
                OsdTextEntryField.Text = OsdTextEntryField.Text.Insert(OsdTextEntryField.CaretIndex, selectedVariable.Variables);
            }
            catch (ArgumentOutOfRangeException)
            {
                // inserted variable at invalid location so place at the end.
                OsdTextEntryField.Text += selectedVariable.Variables;
            }
        }

        /// <summary>
        /// Runs for typed changes and for changes made in code. The flag is cleared on every call,
        /// so a saved caret is applied at most once.
        /// </summary>
        private void OsdTextEntryField_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (variableButtonPressed)
            {
                OsdTextEntryField.CaretIndex = caret; // insert cursor back where we want to start typing.
            }

            var position = OsdTextEntryField.GetRectFromCharacterIndex(OsdTextEntryField.CaretIndex);
            OsdTextEntryField.ScrollToHorizontalOffset(position.Right);  // scroll that cursor into view
            variableButtonPressed = false;
        }

        private void EventSetter_OnHandler(object sender, RoutedEventArgs e)
        {
            // Only menu items without a command insert their header text; items that have a
            // command are left to that command.
            if (!(sender is MenuItem selectedMenuItem) || selectedMenuItem.Command != null)
            {
                return;
            }

            variableButtonPressed = true;
            // Computed from the caret before any selected text is removed.
            caret = OsdTextEntryField.CaretIndex + selectedMenuItem.Header.ToString().Length;

            if (OsdTextEntryField.SelectionLength > 0)
            {
                var index = OsdTextEntryField.Text;

                try
                {
                    // The selected range is cut first, and the header is then inserted at the
                    // selection start, so the header replaces the selection.
                    index = index.Remove(OsdTextEntryField.SelectionStart, OsdTextEntryField.SelectionLength);
                    OsdTextEntryField.Text = index.Insert(OsdTextEntryField.SelectionStart, selectedMenuItem.Header.ToString());
                }
                catch (ArgumentOutOfRangeException)
                {
                    OsdTextEntryField.Text += selectedMenuItem.Header.ToString();
                }
            }
            else
            {
                try
                {
                    OsdTextEntryField.Text = OsdTextEntryField.Text.Insert(OsdTextEntryField.CaretIndex, selectedMenuItem.Header.ToString());
                }
                catch (ArgumentOutOfRangeException)
                {
                    OsdTextEntryField.Text += selectedMenuItem.Header.ToString();
                }
            }
        }
    }
}
