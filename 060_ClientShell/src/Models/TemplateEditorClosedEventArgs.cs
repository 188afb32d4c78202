/*
 * Event data telling handlers whether the template editor closed with changes made.
 */
using System;

namespace Client.Shell.Models
{
    public class TemplateEditorClosedEventArgs : EventArgs
    {
        public TemplateEditorClosedEventArgs(bool changesMade)
        {
            ChangesMade = changesMade;
        }

        public bool ChangesMade { get; }
    }
}
