using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Client.Domain.Sources.Interfaces;
using Client.Mvvm;
using Client.WallController.Models;
using Client.WallController.Sources.Tags.Interfaces;
using Core.Infrastructure.Internals;

namespace Client.WallController.Sources.Tags
{
    /// <summary>
    /// Model of a wall's source tree: the wall's sources that match every search term, grouped by the
    /// selected filter, rebuilt when the sources, their tags, the terms or the filter change.
    /// </summary>
    public class SourceTreeModel : ViewModelBase, ISourceTreeModel
    {
        private readonly IWpfUiThreadService wpfUiThreadService;
        private ISourceFilterAction selectedSearchFilter;
        private bool isTreeEnabled;
        private IWall wall;

        public SourceTreeModel(IWpfUiThreadService wpfUiThreadService, ISourceFilterAction[] sourceFilterActions)
        {
            this.wpfUiThreadService = wpfUiThreadService;
            UserSuppliedSearchChips = new ObservableCollection<SearchTerm>();
            SearchFilters = new ObservableCollection<ISourceFilterAction>(sourceFilterActions);
            SearchResults = new ObservableCollection<ITreeNode>();
            selectedSearchFilter = SearchFilters.FirstOrDefault(f => f.IsDefault) ?? SearchFilters.FirstOrDefault();
            UserSuppliedSearchChips.CollectionChanged += OnSearchChipsChanged;
        }

        public ObservableCollection<SearchTerm> UserSuppliedSearchChips { get; set; }

        public ObservableCollection<ISourceFilterAction> SearchFilters { get; set; }

        public ObservableCollection<ITreeNode> SearchResults { get; set; }

        public ISourceFilterAction SelectedSearchFilter
        {
            get => selectedSearchFilter;
            set
            {
                selectedSearchFilter = value;
                OnPropertyChanged();
                RefreshSearchResults();
            }
        }

        public bool IsTreeEnabled
        {
            get => isTreeEnabled;
            set
            {
                isTreeEnabled = value;
                OnPropertyChanged();
            }
        }

        public bool IgnoreCollectionUpdate { get; set; }

        public Task InitialiseAsync(IWall wall)
        {
            this.wall = wall;
            ((INotifyCollectionChanged)wall.Sources).CollectionChanged += OnSourcesChanged;
            wall.PropertyChanged += OnWallPropertyChanged;
            wall.WallClosing += OnWallClosing;
            RefreshSearchResults();
            IsTreeEnabled = true;
            return Task.CompletedTask;
        }

        private void OnSearchChipsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!IgnoreCollectionUpdate)
            {
                RefreshSearchResults();
            }
        }

        private void OnSourcesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RefreshSearchResults();
        }

        private void OnWallPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IWall.ExistingTags) || e.PropertyName == nameof(IWall.ExistingLocationTags))
            {
                RefreshSearchResults();
            }
        }

        private void OnWallClosing(object sender, EventArgs e)
        {
            ((INotifyCollectionChanged)wall.Sources).CollectionChanged -= OnSourcesChanged;
            wall.PropertyChanged -= OnWallPropertyChanged;
            wall.WallClosing -= OnWallClosing;
        }

        private void RefreshSearchResults()
        {
            if (wall == null || selectedSearchFilter == null)
            {
                return;
            }

            wpfUiThreadService.RunOnUiThread(() =>
            {
                var terms = UserSuppliedSearchChips.Select(c => c.Term).Where(t => !string.IsNullOrWhiteSpace(t)).ToList();
                var sources = wall.Sources.Where(s => terms.All(t => Matches(s, t))).ToList();
                var nodes = selectedSearchFilter.GetFilteredTreeNodes(sources, SearchResults.ToList());

                SearchResults.Clear();
                foreach (var node in nodes)
                {
                    SearchResults.Add(node);
                }
            });
        }

        private static bool Matches(ISourceDefinition source, string term)
        {
            return Contains(source.Name, term) || source.TagsIncludingLocationTag.Any(tag => Contains(tag?.Name, term));
        }

        private static bool Contains(string text, string term)
        {
            return text != null && text.IndexOf(term, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }
    }
}
