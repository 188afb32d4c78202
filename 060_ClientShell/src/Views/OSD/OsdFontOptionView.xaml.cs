/*
 * Limits typing in the font size combo box to the main-row digit keys plus Tab, Return and
 * Backspace. Any other key is marked handled in the preview phase, so the box never receives it.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;

namespace Client.Shell.Views.OSD
{
    public partial class OsdFontOptionView : UserControl
    {
        private readonly List<Key> keyList = new List<Key>();

        public OsdFontOptionView()
        {
            InitializeComponent();
            keyList.Add(Key.D1);
            keyList.Add(Key.D2);
            keyList.Add(Key.D3);
            keyList.Add(Key.D4);
            keyList.Add(Key.D5);
            keyList.Add(Key.D6);
            keyList.Add(Key.D7);
            keyList.Add(Key.D8);
            keyList.Add(Key.D9);
            keyList.Add(Key.D0);
            keyList.Add(Key.Tab);
            keyList.Add(Key.Return);
            keyList.Add(Key.Back);
        }

        private void ComboBoxFontSize_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // TrueForAll is true only when no listed key matches, so letters, and also number-pad
            // digits, which use different Key values, are blocked.
            if (keyList.TrueForAll(x => x != e.Key))
            {
                e.Handled = true;
            }
        }
    }
}
