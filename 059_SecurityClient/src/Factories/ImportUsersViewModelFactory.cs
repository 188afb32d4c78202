/*
 * Builds the import-users view model from four services received once through the constructor and
 * handed unchanged to every view model it creates, either on the calling thread or on a worker
 * thread.
 */
using Core.Infrastructure.Internals;
using Core.Language.Interface.Language;
using Security.Client.Models;
using Security.Client.ViewModels.Users;
using System.Threading.Tasks;
namespace Security.Client.Factories
{
    public class ImportUsersViewModelFactory : IImportUsersViewModelFactory
    {
        private readonly IUserImporter userImporter;
        private readonly ISortedListItemViewModelFactory sortedListItemViewModelFactory;
        private readonly ITranslate translate;
        private readonly IWpfUiThreadService wpfUiThreadService;

        public ImportUsersViewModelFactory(IUserImporter userImporter, ISortedListItemViewModelFactory sortedListItemViewModelFactory, ITranslate translate, IWpfUiThreadService wpfUiThreadService)
        {
            this.userImporter = userImporter;
            this.sortedListItemViewModelFactory = sortedListItemViewModelFactory;
            this.translate = translate;
            this.wpfUiThreadService = wpfUiThreadService;
        }

        public ImportUsersViewModel Create()
        {
            return new ImportUsersViewModel(userImporter, sortedListItemViewModelFactory, translate, wpfUiThreadService);
        }

        /// <summary>
        /// Runs the same construction as Create on a thread-pool thread through Task.Run, so any
        /// work in the view model's constructor happens off the calling thread; the caller gets the
        /// instance once that work finishes.
        /// </summary>
        public async Task<ImportUsersViewModel> CreateAsync()
        {
            return await Task.Run(() => new ImportUsersViewModel(userImporter, sortedListItemViewModelFactory, translate, wpfUiThreadService));
        }

    }
}
