/*
 * Creates a context-menu view model for a display region and pairs it with a fresh
 * WindowAdornerItemMenuItems built from the shared translator. The region is null-guarded, while
 * sourceSelectionModel is passed through unchecked. Each Create call yields new menu-item and
 * view-model instances.
 */
namespace Client.WallController.Windows
{
    using global::Core.Language.Interface.Language;
    using global::Core.Utility;

    using Client.WallController.Sources.Tags;

    public class WindowContextMenuViewModelFactory : IWindowContextMenuViewModelFactory
    {
        private readonly ITranslate translate;

        public WindowContextMenuViewModelFactory(ITranslate translate)
        {
            ValueGuard.ThrowIfNull(translate, nameof(translate));
            this.translate = translate;
        }

        public WindowContextMenuViewModel Create(ClientDisplayRegion clientRegion, MultiSelectedItemsModel sourceSelectionModel)
        {
            ValueGuard.ThrowIfNull(clientRegion, nameof(clientRegion));

            var contextMenuItems = new WindowAdornerItemMenuItems(this.translate);

            return new WindowContextMenuViewModel(clientRegion, sourceSelectionModel, this.translate, contextMenuItems);
        }
    }
}
