/*
 * Code-behind for a grouped list control that exposes its data, templates, toolbar visibility and
 * select-all state and command as dependency properties, so a host view can bind them. Items holds
 * groups of SortedListItemViewModel keyed by string. When a letter is picked in the initials list,
 * the selection handler finds the group whose key matches and scrolls the named items control so
 * that group comes into view.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Security.Client.ViewModels.Users;


namespace Security.Client.Resources.Controls
{
    public partial class SortedListView
    {
        /// <summary>
        /// Defaults to false until a binding or the host sets it.
        /// </summary>
        public static readonly DependencyProperty SelectAllCheckedProperty = DependencyProperty.Register("SelectAllChecked", typeof(bool), typeof(SortedListView), new PropertyMetadata(false));

        public bool SelectAllChecked
        {
            get { return (bool)GetValue(SelectAllCheckedProperty); }
            set { SetValue(SelectAllCheckedProperty, value); }
        }

        public static readonly DependencyProperty ItemTemplateProperty = DependencyProperty.Register("ItemTemplate", typeof(DataTemplate), typeof(SortedListView), new PropertyMetadata(null));

        /// <summary>
        /// SortedList keeps the groups ordered by key, so the rendered groups come out in key order
        /// rather than insertion order.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register("Items",
            typeof(SortedList<string,IEnumerable<SortedListItemViewModel>>), typeof(SortedListView), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectAllUsersCommandProperty = DependencyProperty.Register("SelectAllUsersCommand", typeof(ICommand), typeof(SortedListView), new PropertyMetadata(null));


        public ICommand SelectAllUsersCommand
        {
            get { return (ICommand)GetValue(SelectAllUsersCommandProperty); }
            set { SetValue(SelectAllUsersCommandProperty, value); }
        }

        public SortedList<string, IEnumerable<SortedListItemViewModel>> Items
        {
            get { return (SortedList<string, IEnumerable<SortedListItemViewModel>>)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public DataTemplate ToolbarTemplate
        {
            get { return (DataTemplate)GetValue(ToolbarTemplateProperty); }
            set { SetValue(ToolbarTemplateProperty, value); }
        }

        public static readonly DependencyProperty ToolbarTemplateProperty = DependencyProperty.Register("ToolbarTemplate", typeof(DataTemplate), typeof(SortedListView), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to false, so the toolbar stays hidden unless the host turns it on.
        /// </summary>
        public static readonly DependencyProperty IsToolBarVisibleProperty = DependencyProperty.Register("IsToolBarVisible", typeof(bool), typeof(SortedListView), new PropertyMetadata(false));

        public bool IsToolBarVisible
        {
            get { return (bool)GetValue(IsToolBarVisibleProperty); }
            set { SetValue(IsToolBarVisibleProperty, value); }
        }

        public SortedListView()
        {
            InitializeComponent();
        }

        private void UserInitials_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A selection change that only removes items, such as clearing the initials list, has
            // nothing to scroll to.
            if (e.AddedItems.Count == 0)
            {
                return;
            }

            var selectedLetter = e.AddedItems[0] as string;
            // Only the key is upper-cased, so the selected string must already be upper case: key
            // "b" matches "B", but nothing matches "b". With no match, FirstOrDefault yields a
            // default pair with a null key.
            var selectedItem = Items.FirstOrDefault(item => item.Key.ToUpperInvariant() == selectedLetter);

            // The container is null when no container was generated for that group, including the
            // default pair from a failed match.
            var selectedItemContainer = ItemsControl.ItemContainerGenerator.ContainerFromItem(selectedItem) as FrameworkElement;
            if (selectedItemContainer == null)
            {
                return;
            }

            // Jumping to the bottom first means BringIntoView then scrolls upward, which leaves
            // the chosen group at the top of the viewport instead of at its lower edge.
            ItemsControlHost.ScrollToBottom();
            selectedItemContainer?.BringIntoView();
        }
    }
}
