using System;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Core.Utility;
using Client.WallController.Models;

namespace Client.Controls.SearchableAutoComplete
{
    /// <summary>
    /// Interaction logic for SearchableAutoCompleteTextBox.xaml
    /// </summary>
    public partial class SearchableAutoCompleteTextBox : INotifyPropertyChanged
    {
        private static readonly DependencyProperty HintTextProperty = DependencyProperty.Register(nameof(HintText),
            typeof(string), typeof(SearchableAutoCompleteTextBox), new PropertyMetadata(string.Empty));

        private static readonly DependencyProperty QueryCommandProperty =
            DependencyProperty.Register(nameof(QueryCommand), typeof(ICommand), typeof(SearchableAutoCompleteTextBox),
                new PropertyMetadata(null));

        private static readonly DependencyProperty RemoveTempQueryCommandProperty =
            DependencyProperty.Register(nameof(RemoveTempQueryCommand), typeof(ICommand),
                typeof(SearchableAutoCompleteTextBox), new PropertyMetadata(null));

        private readonly IObservable<object> updateSearchTerm;
        private string searchTermText;

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchableAutoCompleteTextBox"/> class.
        /// </summary>
        public SearchableAutoCompleteTextBox()
        {
            InitializeComponent();

            updateSearchTerm =
                Observable.FromEventPattern(x => UpdateSearchTermEvent += x, x => UpdateSearchTermEvent -= x);
            updateSearchTerm.Throttle(TimeSpan.FromMilliseconds(1000))
                .ObserveOnDispatcher().Subscribe(x => InvokeQuery());
        }

        private event EventHandler UpdateSearchTermEvent;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the Query command property.
        /// </summary>
        /// <remarks>
        /// This will provide an ICommand to fire when a search is performed.
        /// The ICommand must have a binding for <see cref="SearchTerm"/>.
        /// </remarks>
        public ICommand QueryCommand
        {
            get => (ICommand) GetValue(QueryCommandProperty);
            set => SetValue(QueryCommandProperty, value);
        }

        /// <summary>
        /// Gets or sets the RemoveTempQuery command property.
        /// </summary>
        /// <remarks>
        /// This will attach an ICommand to perform when Temporary results are no longer valid.
        /// </remarks>
        public ICommand RemoveTempQueryCommand
        {
            get => (ICommand) GetValue(RemoveTempQueryCommandProperty);
            set => SetValue(RemoveTempQueryCommandProperty, value);
        }

        /// <summary>
        /// Gets or sets the hint text.
        /// </summary>
        /// <value>
        /// The hint text.
        /// </value>
        public string HintText
        {
            get => (string) GetValue(HintTextProperty);
            set => SetValue(HintTextProperty, value);
        }

        /// <summary>
        /// Gets or sets the Search field's text.
        /// </summary>
        /// <remarks>
        /// This provides fallback access to the Search field's text should it be required.
        /// </remarks>
        public string SearchTermText
        {
            get => searchTermText;
            set
            {
                if (searchTermText == value) return;
                searchTermText = value;
                OnPropertyChanged();

                if (!ValueGuard.IsNullOrEmpty(value))
                    UpdateSearchTermEvent?.Invoke(this, EventArgs.Empty);
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void SearchField_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                InvokeRemoveTempQuery();
            else if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                if (ValueGuard.IsNullOrEmpty(searchTermText)) return;
                DirectInvokeQuery(new SearchTerm(searchTermText, false));
            }
            else if (e.Key == Key.Back)
            {
                if (searchTermText == null || (searchTermText?.Length <= 1))
                    InvokeRemoveTempQuery();
            }
        }

        private void InvokeQuery()
        {
            DirectInvokeQuery(new SearchTerm(searchTermText, true));
        }

        private void DirectInvokeQuery(SearchTerm term)
        {
            if (term == null || ValueGuard.IsNullOrEmpty(term.Term)) return;

            QueryCommand?.Execute(term);
            if (term.TemporarySearch) return;
            SearchTermText = string.Empty;
        }

        private void InvokeRemoveTempQuery()
        {
            RemoveTempQueryCommand?.Execute(null);
            SearchTermText = string.Empty;
        }

        private void SearchField_OnLostFocus(object sender, RoutedEventArgs e)
        {
            DirectInvokeQuery(new SearchTerm(searchTermText, false));
        }
    }
}
