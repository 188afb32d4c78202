/*
 * Picks a tab template by the interface the item implements: a group view model gets
 * SourcePropertyGroupTemplate, a tags view model gets SourceTagsTemplate, and any other item,
 * including null, gets null.
 */
using System.Windows;
using System.Windows.Controls;
using Client.Shell.SourceProperties.ViewModels;

namespace Client.Shell.SourceProperties.Views
{
    public class SourcePropertiesTabDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SourcePropertyGroupTemplate { get; set; }

        public DataTemplate SourceTagsTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Cases are tested in order, so an item implementing both interfaces gets the group
            // template.
            switch (item)
            {
                case ISourcePropertyGroupViewModel sourcePropertiesGroupVM:
                    return SourcePropertyGroupTemplate;
                case ISourceTagsViewModel sourceTagsViewModel:
                    return SourceTagsTemplate;
            }

            return null;
        }
    }
}
