namespace Client.WallController.Asset.Flyout
{
    using System;

    /// <summary>
    /// Used to pass through the relevant information to the flyout event when changes occur.
    /// </summary>
    public class EditBannerEventArgs
    {
        public EditBannerEventArgs(Guid definitionId, IWall wall, bool isEditMode = false, bool isLiveRegion = false)
        {
            this.DefinitionId = definitionId;
            this.Wall = wall;
            this.IsEditMode = isEditMode;
            this.IsLiveRegion = isLiveRegion;
        }

        public Guid DefinitionId { get; }

        public IWall Wall { get; }

        public bool IsEditMode { get; }

        public bool IsLiveRegion { get; }
    }
}
