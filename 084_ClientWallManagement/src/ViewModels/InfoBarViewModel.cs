/*
 * Keeps an info bar list that mirrors the validation failures of whichever wall is in design mode,
 * and lets other code add its own messages. On each design-mode change it moves its
 * PropertyChanged subscription from the old wall to the new one. A change in ValidationFailures
 * rebuilds the list from scratch. Every change to the list is sent through the UI thread service,
 * because the list is observed by the view.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Client.Mvvm;
using Client.Domain.Models;
using Client.WallManagement.Enums;
using Client.WallManagement.Models;
using Core.Language.Interface.Language;
using Core.Infrastructure.Internals;

namespace Client.WallManagement.ViewModels
{
    public class InfoBarViewModel : ViewModelBase, IInfoBarViewModel
    {
        /// <summary>
        /// This is the writable store behind the read-only InfoBarItems view, so only this class
        /// can change the items the view shows.
        /// </summary>
        private readonly ObservableCollection<InfoBarItem> infoBarItems;
        private readonly ITranslate translate;
        private readonly IWpfUiThreadService wpfUiThreadService;
        private IEditorContext editorContext;
        private Wall wall;

        public InfoBarViewModel(ITranslate translate, IWpfUiThreadService wpfUiThreadService)
        {
            this.translate = translate;
            this.wpfUiThreadService = wpfUiThreadService;
            infoBarItems = new ObservableCollection<InfoBarItem>();
            InfoBarItems = new ReadOnlyObservableCollection<InfoBarItem>(infoBarItems);
        }

        public ReadOnlyObservableCollection<InfoBarItem> InfoBarItems { get; }

        public void Initialise(IEditorContext editorContext)
        {
            this.editorContext = editorContext;
            editorContext.DesignModeWallChanged += EditorContextOnDesignModeWallChanged;
        }

        /// <summary>
        /// Added items are not tied to validation, so the next validation refresh or the end of
        /// design mode clears them.
        /// </summary>
        public void AddInfoBarItem(string text, InfoBarSeverity severity)
        {
            wpfUiThreadService.RunOnUiThreadBlockingClient(() =>
            {
                infoBarItems.Add(new InfoBarItem(text, severity));
            });
        }

        private void EditorContextOnDesignModeWallChanged(object sender, EventArgs e)
        {
            // The handler is detached from the previous wall first, so a wall that is no longer in
            // design mode stops driving this list.
            if (wall != null)
            {
                wall.PropertyChanged -= WallOnPropertyChanged;
            }

            // Leaving design mode empties the bar; entering it loads the new wall's current
            // failures right away instead of waiting for a change.
            if (editorContext.DesignModeWall == null)
            {
                wall = null;
                wpfUiThreadService.RunOnUiThreadBlockingClient(() =>
                {
                    infoBarItems.Clear();
                });
            }
            else
            {
                wall = editorContext.DesignModeWall.Wall;
                wall.PropertyChanged += WallOnPropertyChanged;
                RefreshValidationFailures();
            }
        }

        private void WallOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Wall.ValidationFailures))
            {
                RefreshValidationFailures();
            }
        }

        /// <summary>
        /// The clear and the rebuild run in the same UI-thread call, so the view never sees old and
        /// new failures mixed together.
        /// </summary>
        private void RefreshValidationFailures()
        {
            wpfUiThreadService.RunOnUiThreadBlockingClient(() =>
            {
                infoBarItems.Clear();
                UpdateFromWallValidationFailures();
            });
        }

        private void UpdateFromWallValidationFailures()
        {
            // Reads the wall through the context rather than the cached field, so it assumes
            // design mode is still active when it runs.
            foreach (var validationFailure in editorContext.DesignModeWall.Wall.ValidationFailures)
            {
                // Failures of Error severity are shown as warnings and all other severities as
                // information.
                var severity = validationFailure.Severity == Shared.Data.Enums.ValidationFailureSeverity.Error
                    ? InfoBarSeverity.Warning
                    : InfoBarSeverity.Information;

                var text = translate.Element("WallManagementValidationFailures", validationFailure.ValidationCode, validationFailure.Description);

                infoBarItems.Add(new InfoBarItem(text, severity));
            }
        }
    }
}
