/*
 * Handlers for the start, each move, and end of a WPF thumb drag.
 */
using System.Windows.Controls.Primitives;

namespace Client.Common
{
    public interface IEditorControl
    {
        void OnDragStarted(object sender, DragStartedEventArgs e);
        void OnDragCompleted(object sender, DragCompletedEventArgs e);
        void OnDragDelta(object sender, DragDeltaEventArgs e);
    }
}
