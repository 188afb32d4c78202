/*
 * Supplies a fixed set of info bar messages through IInfoBarViewModel so that a bound view has
 * content to show. The list covers every severity used here, with errors repeated and one very
 * long warning. Because the add and initialise methods do nothing, the list never changes after
 * construction.
 */
using System.Collections.ObjectModel;
using Client.WallManagement.Enums;
using Client.WallManagement.Models;

namespace Client.WallManagement.ViewModels.DesignTime
{
    public class DesignTimeInfoBarViewModel : IInfoBarViewModel
    {
        /// <summary>
        /// Holds seven entries in this order: one warning, three identical errors, one information,
        /// one success, and a warning built from nineteen copies of the same sentence.
        /// </summary>
        private readonly ObservableCollection<InfoBarItem> infoBarItems = new ObservableCollection<InfoBarItem>
        {
            new InfoBarItem("This is a test warning", InfoBarSeverity.Warning),
            new InfoBarItem("This is a test error", InfoBarSeverity.Error),
            new InfoBarItem("This is a test error", InfoBarSeverity.Error),
            new InfoBarItem("This is a test error", InfoBarSeverity.Error),
            new InfoBarItem("This is a test information", InfoBarSeverity.Information),
            new InfoBarItem("This is a test success", InfoBarSeverity.Success),
            new InfoBarItem("This warning is really long. " +
                            "This warning is really long. " +
                            "This warning is really long. " +
                            "This warning is really long. " +
                            "This warning is really long. " +
                            "This warning is really long. " +
                            "This warning is really long. " +
                            "This warning is really long. " +
                            "This warning is really long. " +
                            "This warning is really long. " +
                            "This warning is really long. " +
                            "This warning is really long. " +
                            "This warning is really long. " +
                            "This warning is really long. " +
                            "This warning is really long. " +
                            "This warning is really long. " +
                            "This warning is really long. " +
                            "This warning is really long. " +
                            "This warning is really long. ", InfoBarSeverity.Warning)
        };

        /// <summary>
        /// Each read wraps the same backing collection in a new read-only wrapper, so callers see
        /// every item but cannot add or remove through it.
        /// </summary>
        public ReadOnlyObservableCollection<InfoBarItem> InfoBarItems => new ReadOnlyObservableCollection<InfoBarItem>(infoBarItems);

        /// <summary>
        /// Does nothing; this class never reads the context.
        /// </summary>
        public void Initialise(IEditorContext editorContext)
        {
        }

        /// <summary>
        /// Discards both arguments, so InfoBarItems still holds only the seven entries above.
        /// </summary>
        public void AddInfoBarItem(string text, InfoBarSeverity severity)
        {
        }
    }
}
