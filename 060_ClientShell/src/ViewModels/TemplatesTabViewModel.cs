/*
 * Keeps a wall's template list in step with the wall server and lets the user open one template
 * editor tab at a time. InitialiseAsync stores the wall and its service proxy, loads the list,
 * then subscribes to the server's template added, deleted and updated events. The handlers for
 * those events change the list on the UI thread. Add and edit each create an editor from the
 * factory, hook its closed event and add it as a tab, and their command guards refuse while any
 * editor tab is open. Delete asks for confirmation and sends a request through the proxy, and the
 * list itself changes only through the deleted event.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Client.Controls.Templates;
using Client.Domain.Models;
using Client.Mvvm.Commands;
using Client.ServiceReference;
using Client.ServiceReference.EventArgsModels;
using Client.ServiceReference.WebAPI.WallServer;
using Client.Shell.Services;
using Client.WallController;
using Core.Infrastructure.Internals;
using Core.Language.Interface.Language;
using Core.Utility;
using Core.Utility.Interfaces;
using Diagnostics.Logging;
using System.Windows.Input;
using Client.Shell.Models;

namespace Client.Shell.ViewModels
{
    public class TemplatesTabViewModel : ITemplatesTabViewModel
    {
        #region Fields
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private readonly ITabController tabController;
        private readonly ITemplateListViewModel templateListViewModel;
        private readonly ITranslate translate;
        /// <summary>
        /// Invoked once per add or edit, so each editor tab gets its own editor instance that is
        /// later removed when it closes.
        /// </summary>
        private readonly Func<ITemplateEditorViewModel> templateEditorViewModelFactory;
        private readonly IWpfUiThreadService wpfUiThreadService;

        /// <summary>
        /// Both stay null until InitialiseAsync runs; editors receive the wall and delete calls the
        /// service, so the commands depend on InitialiseAsync having run first.
        /// </summary>
        private IWall wall;
        private IServiceProxy service;
        #endregion

        #region Properties

        public ICommand AddTemplateCommand { get; }

        public ICommand DeleteTemplateCommand { get; }

        public ICommand EditTemplateCommand { get; }

        /// <summary>
        /// Returns the list view model's own collection, so the event handlers below that add and
        /// remove entries change what is bound to this property.
        /// </summary>
        public ObservableCollection<ITemplateInfo> ActiveTemplateCollection => templateListViewModel.Templates;

        #endregion

        #region Constructors

        public TemplatesTabViewModel(
            IMessageBoxWrapper messageBoxWrapper,
            ITabController tabController, 
            ITemplateListViewModel templateListViewModel,
            ITranslate translate,
            Func<ITemplateEditorViewModel> templateEditorViewModelFactory,
            IWpfUiThreadService wpfUiThreadService)
        {
            this.messageBoxWrapper = messageBoxWrapper;
            this.tabController = tabController;
            this.templateListViewModel = templateListViewModel;
            this.translate = translate;
            this.templateEditorViewModelFactory = templateEditorViewModelFactory;
            this.wpfUiThreadService = wpfUiThreadService;
            // Add and edit share one guard that fails while any template editor tab exists; add
            // passes null because CanAddOrEditTemplates ignores its argument.
            AddTemplateCommand = new RelayCommand(OnAddTemplateCommand, () => CanAddOrEditTemplates(null));
            EditTemplateCommand = new RelayCommand<TemplateInfo>(EditExistingTemplate, CanAddOrEditTemplates);
            // Delete has no can-execute guard, so it stays available while an editor tab is open.
            DeleteTemplateCommand = new RelayCommand<ClientTemplate>(async (p) => await OnDeleteTemplateCommandAsync(p));
        }
        #endregion

        #region Public Methods

        public async Task InitialiseAsync(IWall wall)
        {
            this.wall = wall;
            service = wall.Connection.ServiceInstance;
            // Events are hooked only after the list has loaded, so the handlers never change a
            // list that is still being filled.
            await templateListViewModel.InitialiseAsync(wall);
            SetupCallbackActions(service);
        }
        #endregion

        #region Private Functions

        private void SetupCallbackActions(IServiceProxy serviceProxy)
        {
            NativeDiagnostics.TraceEnter();
            // With a null proxy nothing is hooked and the list keeps only what InitialiseAsync
            // loaded.
            if (serviceProxy != null)
            {
                serviceProxy.WallServerSignalRHubService.WallTemplateAdded += OnTemplateAdded;
                serviceProxy.WallServerSignalRHubService.WallTemplateDeleted += OnTemplateDeleted;
                serviceProxy.WallServerSignalRHubService.WallTemplateUpdated += WallTemplateUpdated;

            }
        }
        private void WallTemplateUpdated(object sender, WallTemplateUpdatedEventArgs eventArgs)
        {
            // An update is applied as remove then add of the same template, replacing the old
            // entry; a missing template throws here on the event's thread before anything is
            // queued.
            var newTemplate = eventArgs?.Template;
            ValueGuard.ThrowIfNull(newTemplate, nameof(newTemplate));

            wpfUiThreadService.RunOnUiThread(() =>
            {
                // Both steps run in one UI-thread action, so no other UI work runs between the
                // removal and the re-add.
                templateListViewModel.DeleteTemplate(newTemplate);
                templateListViewModel.AddNewTemplate(newTemplate);
            });
        }
        private void OnTemplateAdded(object sender, WallTemplateAddedEventArgs eventArgs)
        {
            var newTemplate = eventArgs?.Template;
            ValueGuard.ThrowIfNull(newTemplate, nameof(newTemplate));

            // The collection is bound to the UI, so the change is marshalled onto the UI thread
            // rather than made on the thread that raised the event.
            wpfUiThreadService.RunOnUiThread(() => templateListViewModel.AddNewTemplate(newTemplate));
        }

        private void OnTemplateDeleted(object sender, WallTemplateDeletedEventArgs eventArgs)
        {
            var newTemplate = eventArgs?.Template;
            ValueGuard.ThrowIfNull(newTemplate, nameof(newTemplate));
            
            wpfUiThreadService.RunOnUiThread(() => templateListViewModel.DeleteTemplate(newTemplate));
        }
        
        private void OnTemplateEditorClosed(object sender, EventArgs e)
        {
            // Only editors created in add or edit are subscribed; any other sender is ignored.
            var editor = sender as ITemplateEditorViewModel;
            if (editor == null)
            {
                return;
            }

            // Each editor is subscribed once when created, so unhooking here removes this view
            // model's last handler on it.
            editor.TemplateEditorClosed -= OnTemplateEditorClosed;

            // Pop the tab active if the one being closed is the active tab
            if (tabController.ActiveTabDocument is ITemplateEditorViewModel)
            {
                // Picks the wall tab showing the same wall the editor was opened for; if none
                // exists the active tab is left unchanged before the editor is removed.
                var nextAvailableWall = tabController.WallTabs.FirstOrDefault(w => w.WallViewModel.Wall == editor.Wall);
                if (nextAvailableWall != null)
                {
                    tabController.ActiveTabDocument = nextAvailableWall;
                }
            }

            // Removing the only editor tab is what makes IsTemplateEditControlOpen false again,
            // re-enabling add and edit.
            tabController.RemoveTabDocument(editor);
        }

        private void EditExistingTemplate(TemplateInfo template)
        {
            // Repeats the command guard, so a call made while an editor is open does nothing.
            if (IsTemplateEditControlOpen())
            {
                return;
            }

            if (template == null || template.Template?.IsReadOnlyDefaultTemplate == true)
            {
                // Only editable template allowed. This is a read only default template.
                return;
            }

            var existingEditor = templateEditorViewModelFactory();
            existingEditor.InitialiseForEdit(wall, template.Template);
            existingEditor.TemplateEditorClosed += OnTemplateEditorClosed;
            tabController.AddTabDocument(existingEditor);
        }
        
        private void OnAddTemplateCommand()
        {
            if (IsTemplateEditControlOpen())
            {
                return;
            }

            var existingEditor = templateEditorViewModelFactory();
            // New templates start from the editor's default row and column counts.
            existingEditor.InitialiseForNewTemplate(wall, TemplateEditorViewModel.DefaultRows, TemplateEditorViewModel.DefaultColumns);
            existingEditor.TemplateEditorClosed += OnTemplateEditorClosed;
            tabController.AddTabDocument(existingEditor);
        }

        private bool CanAddOrEditTemplates(object obj)
        {
            return !IsTemplateEditControlOpen();
        }

        private async Task OnDeleteTemplateCommandAsync(ClientTemplate template)
        {
            if (template == null)
            {
                return;
            }

            // The prompt names the template by InternalName, the same value sent as TemplateName
            // in the request.
            var deleteConfirm = messageBoxWrapper.Show(
                translate.Element("TemplateControl", "0009", "Are you sure you want to delete the template '{0}'?",
                    template.InternalName),
                translate.Element("TemplateControl", "0008", "Delete Template"),
                MessageBoxButton.YesNo,
                MessageBoxImage.Question);

            // With YesNo buttons only No cancels; Yes goes on to the request.
            if (deleteConfirm == MessageBoxResult.No)
            {
                return;
            }

            var deleteTemplateMessage = new DeleteTemplateRequest
            {
                TemplateName = template.InternalName
            };

            // The list is not changed here; entries are removed only in OnTemplateDeleted.
            await service.DeleteTemplateAsync(deleteTemplateMessage);
        }
        
        private bool IsTemplateEditControlOpen()
        {
            // True while any tab document is a template editor, which is what limits the user to
            // one editor at a time.
            return tabController.TabDocuments.OfType<ITemplateEditorViewModel>().Any();
        }

        #endregion
    }
}
