/*
 * Label whose content is looked up by context name and id from the translation provider when the
 * control loads, with DefaultText passed along and shown directly in the designer. The three
 * string properties default to empty and are read only at load time.
 */
namespace Client.Controls
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;

    using Core.Language.Interface.Language;

    public class NordeviaLabel : Label
    {
        private static readonly DependencyProperty ContextNameProperty = DependencyProperty.Register("ContextName", typeof(string), typeof(NordeviaLabel), new PropertyMetadata(string.Empty));

        private static readonly DependencyProperty IdProperty = DependencyProperty.Register("Id", typeof(string), typeof(NordeviaLabel), new PropertyMetadata(string.Empty));

        private static readonly DependencyProperty DefaultTextProperty = DependencyProperty.Register("DefaultText", typeof(string), typeof(NordeviaLabel), new PropertyMetadata(string.Empty));

        public NordeviaLabel()
        {
            // Content is assigned in the Loaded handler rather than here because property values
            // from XAML are not yet set during construction.
            this.Loaded += this.LanguageLabel_Loaded;
        }

        public string ContextName
        {
            get
            {
                return (string)this.GetValue(ContextNameProperty);
            }

            set
            {
                this.SetValue(ContextNameProperty, value);
            }
        }

        public string Id
        {
            get
            {
                return (string)this.GetValue(IdProperty);
            }

            set
            {
                this.SetValue(IdProperty, value);
            }
        }

        public string DefaultText
        {
            get
            {
                return (string)this.GetValue(DefaultTextProperty);
            }

            set
            {
                this.SetValue(DefaultTextProperty, value);
            }
        }

        /// <summary>
        /// Changes to ContextName, Id or DefaultText after loading do not change the shown text
        /// until Loaded fires again.
        /// </summary>
        private void LanguageLabel_Loaded(object sender, RoutedEventArgs e)
        {
            this.Content = DesignerProperties.GetIsInDesignMode(this) ? this.DefaultText : LanguageExtension.TranslationProvider.Element(this.ContextName, this.Id, this.DefaultText);
        }
    }
}
