/*
 * Shows a drop-down of list entries that start with the typed text. When the user picks one or
 * confirms with Tab or Return, it resolves the text to a list entry and passes that entry to
 * QueryCommand. Every text change rebuilds the combo items. Key presses in both the text box and
 * the combo go through one table that maps Down, Tab and Return to actions, and mouse presses on
 * combo items select directly. Every selection path ends in InvokeQuery, which clears the text box
 * after a successful query.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Client.Controls
{
    /// <summary>
    /// Interaction logic for AutoCompleteTextBox.xaml
    /// </summary>
    public partial class AutoCompleteTextBox : UserControl
    {
        public AutoCompleteTextBox()
        {
            InitializeComponent();
            SetCurrentValue(LookupListProperty, new ObservableCollection<string>());

            // Field initializers run before the constructor body, so the dictionary already exists
            // and is empty here; each instance gets its own three mappings.
            if (keyPressActions != null && keyPressActions.Count == 0)
            {
                keyPressActions.Add(Key.Down, ListSelectionAction);
                keyPressActions.Add(Key.Tab, TabSelectedAction);
                keyPressActions.Add(Key.Return, ValueSelectedAction);
            }
        }

        private static readonly DependencyProperty HintTextProperty = DependencyProperty.Register("HintText", typeof(string), typeof(AutoCompleteTextBox), new PropertyMetadata(string.Empty));

        private static readonly DependencyProperty LookupListProperty = DependencyProperty.Register("LookupList", typeof(ObservableCollection<string>), typeof(AutoCompleteTextBox), new PropertyMetadata(new ObservableCollection<string>()));

        private static readonly DependencyProperty GuessTextColorProperty = DependencyProperty.Register("GuessTextColor", typeof(Brush), typeof(AutoCompleteTextBox), new PropertyMetadata(new SolidColorBrush(Colors.Black)));

        private static readonly DependencyProperty GuessItemBackgroundBrushProperty = DependencyProperty.Register("GuessItemBackground", typeof(Brush), typeof(AutoCompleteTextBox), new PropertyMetadata(new SolidColorBrush(Colors.White)));

        private static readonly DependencyProperty GuessItemForegroundPropertyProperty = DependencyProperty.Register("GuessItemForeground", typeof(Brush), typeof(AutoCompleteTextBox), new PropertyMetadata(new SolidColorBrush(Colors.Black)));

        /// <summary>
        /// Caps how many matches are taken before duplicates are removed.
        /// </summary>
        private static readonly DependencyProperty MaxNumberOfResultsProperty = DependencyProperty.Register("MaxNumberOfResults", typeof(int), typeof(AutoCompleteTextBox), new PropertyMetadata(5));

        private static readonly DependencyProperty QueryCommandProperty = DependencyProperty.Register("QueryCommand", typeof(ICommand), typeof(AutoCompleteTextBox), new PropertyMetadata(null));

        public string HintText
        {
            get => (string)GetValue(HintTextProperty);

            set => SetValue(HintTextProperty, value);
        }

        public ObservableCollection<string> LookupList
        {
            get => (ObservableCollection<string>)GetValue(LookupListProperty);

            set => SetValue(LookupListProperty, value);
        }

        public Brush GuessTextColor
        {
            get => (Brush)GetValue(GuessTextColorProperty);

            set => SetValue(GuessTextColorProperty, value);
        }

        public Brush GuessItemForeground
        {
            get => (Brush)GetValue(GuessItemForegroundPropertyProperty);

            set => SetValue(GuessItemForegroundPropertyProperty, value);
        }

        public Brush GuessItemBackground
        {
            get => (Brush)GetValue(GuessItemBackgroundBrushProperty);

            set => SetValue(GuessItemBackgroundBrushProperty, value);
        }

        public int MaxNumberOfResults
        {
            get => (int)GetValue(MaxNumberOfResultsProperty);

            set => SetValue(MaxNumberOfResultsProperty, value);
        }

        public ICommand QueryCommand
        {
            get => (ICommand)GetValue(QueryCommandProperty);

            set => SetValue(QueryCommandProperty, value);
        }

        /// <summary>
        /// Maps a key to its handler; ProcessKeyPress ignores keys that are not present and leaves
        /// their event unhandled.
        /// </summary>
        private readonly Dictionary<Key, Action<KeyEventArgs>> keyPressActions = new Dictionary<Key, Action<KeyEventArgs>>();

        private void SearchCriteria_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            PopulateDropDown();
        }

        private void PopulateDropDown()
        {
            // With no entries to match, returns before the combo is touched, so its items and open
            // state stay as they were.
            if (LookupList.Count <= 0)
            {
                return;
            }

            var duplicateEntryCheck = new List<string>();
            GuessEntryCombo.IsDropDownOpen = false;
            GuessEntryCombo.Items.Clear();
            // Matching is a case-insensitive prefix test: typing "ca" against "Camera1", "cable"
            // and "Door" keeps "Camera1" and "cable". Empty text matches every entry.
            var foundEntries = LookupList.ToList().FindAll(i => i.StartsWith(SearchCriteria.Text, StringComparison.InvariantCultureIgnoreCase));

            // No match leaves the combo empty and closed.
            if (foundEntries.Count <= 0)
            {
                return;
            }

            // Take runs before the duplicate check, so repeated entries use up slots: with a limit
            // of 5 and "A" listed twice among the first five matches, only four distinct items
            // appear.
            foundEntries.Take(MaxNumberOfResults).ToList().ForEach(item =>
            {
                // Items are wrapped in ComboBoxItem so the key and mouse handlers can recognise a
                // choice by e.Source and read its Content.
                var comboItem = new ComboBoxItem
                {
                    Content = item,
                    Background = GuessItemBackground,
                    BorderBrush = GuessItemBackground,
                    BorderThickness = new Thickness(0)
                };

                if (!duplicateEntryCheck.Contains(item))
                {
                    duplicateEntryCheck.Add(item);
                    GuessEntryCombo.Items.Add(comboItem);
                }
            });

            GuessEntryCombo.IsDropDownOpen = true;
        }

        private void SearchCriteria_OnKeyDown(object sender, KeyEventArgs e)
        {
            ProcessKeyPress(e);
        }

        private void GuessEntry_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            ProcessKeyPress(e);
        }

        /// <summary>
        /// The same table serves both the text box and the combo, so the key alone picks the
        /// handler, and each action inspects e.Source to see where the press came from.
        /// </summary>
        private void ProcessKeyPress(KeyEventArgs args)
        {
            if (keyPressActions.ContainsKey(args.Key))
            {
                keyPressActions[args.Key].Invoke(args);
            }
        }

        /// <summary>
        /// Tab closes the list, copies the text of the originating text box or the content of the
        /// highlighted item into the search box, then queries.
        /// </summary>
        private void TabSelectedAction(KeyEventArgs e)
        {
            GuessEntryCombo.IsDropDownOpen = false;

            if (e.Source is TextBox textBox)
            {
                SearchCriteria.Text = textBox.Text;
            }

            if (e.Source is ComboBoxItem comboItem)
            {
                SearchCriteria.Text = comboItem.Content.ToString();
            }

            InvokeQuery();
        }

        /// <summary>
        /// Down moves focus into the combo so further arrow keys navigate its items; Tab and Return
        /// pressed there arrive with a ComboBoxItem source.
        /// </summary>
        private void ListSelectionAction(KeyEventArgs e)
        {
            GuessEntryCombo.Focus();
        }

        private void ValueSelectedAction(KeyEventArgs e)
        {
            GuessEntryCombo.IsDropDownOpen = false;
            SearchCriteria.Focus();

            // Return on an item queries with that item's text; Return in a text box queries with
            // whatever was typed.
            if (e.Source is ComboBoxItem comboItem)
            {
                SelectValue(comboItem.Content.ToString());
            }

            if (e.Source is TextBox)
            {
                InvokeQuery();
            }
        }

        /// <summary>
        /// Only a press whose source is a ComboBoxItem selects a value; any other press just closes
        /// the list and returns focus to the search box.
        /// </summary>
        private void GuessEntryCombo_OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            GuessEntryCombo.IsDropDownOpen = false;
            SearchCriteria.Focus();

            if (e.Source is ComboBoxItem comboItem)
            {
                SelectValue(comboItem.Content.ToString());
            }
        }

        private void SelectValue(string text)
        {
            SearchCriteria.Text = text;
            InvokeQuery();
        }

        /// <summary>
        /// An empty search box never queries.
        /// </summary>
        private void InvokeQuery()
        {
            if (string.IsNullOrEmpty(SearchCriteria.Text))
            {
                return;
            }

            // The typed text is resolved to the first list entry that starts with it, so "cam"
            // runs the query with "Camera1"; with no such entry nothing runs and the text stays.
            var itemSelected = LookupList.ToList().FirstOrDefault(i => i.StartsWith(SearchCriteria.Text, StringComparison.InvariantCultureIgnoreCase));
            if (itemSelected != null)
            {
                // With no command bound the query is skipped but the text is still cleared;
                // clearing raises TextChanged, which rebuilds the drop-down for empty text, so it is
                // closed again afterwards.
                QueryCommand?.Execute(itemSelected);
                SearchCriteria.Clear();
                GuessEntryCombo.IsDropDownOpen = false;
            }
        }
    }
}
