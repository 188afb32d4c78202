/*
 * Presents one banner region on the canvas to the view: it reads and writes the region's
 * rectangle, margin and point-to-pixel scale, and turns a select command into a selection
 * announcement. Initialise must run before nearly every other member, because it stores the
 * properties model, region and wall, builds the context menu view model and the select command,
 * and subscribes to the region's move event. Selecting raises SelectedBannerChanged, hands the
 * region to the properties model, then broadcasts messages that clear window and source selection
 * and close the other flyouts.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Input;
using Client.Domain.Asset;
using Client.Domain.Models;
using Client.Mvvm;
using Client.WallController;
using Client.WallController.Asset.Menu;
using Client.WallController.Asset.StatusBar;
using Client.WallController.Factory;
using Client.WallController.Messages;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
// ReSharper disable ParameterTypeCanBeEnumerable.Local

namespace Client.Controls.Canvas
{
    public class BannerRegionViewModel : ViewModelBase, IBannerRegionViewModel
    {
        private readonly IBannerContextMenuViewModelFactory bannerContextMenuViewModelFactory;

        private IBannerPropertiesModel bannerPropertiesModel;

        private IBannerRegion region;
        private IWall wall;

        private bool isSelected;

        public BannerRegionViewModel(
            IBannerContextMenuViewModelFactory bannerContextMenuViewModelFactory,
            ICanvasScaleHelper canvasScaleHelper)
        {
            this.bannerContextMenuViewModelFactory = bannerContextMenuViewModelFactory;
            CanvasScaleHelper = canvasScaleHelper;
        }

        #region Public Properties/Events

        public event EventHandler<Guid> SelectedBannerChanged;

        public Guid BannerRegionId => region.BannerRegionId;

        public IBannerRegion Region => region;

        public NordeviaRect BannerArea
        {
            get => region.BannerArea;
            set
            {
                // References are compared, not coordinates, so a rectangle with equal coordinates
                // that is not the same object is still written to the region and announced.
                if (ReferenceEquals(region.BannerArea, value))
                {
                    return;
                }

                region.BannerArea = value;
                OnPropertyChanged();
            }
        }

        public int Margin => region.Margin;

        public double ScalarPtToPx => region.ScalarPtToPx;


        public ICommand SelectCommand { get; private set; }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                // Writing the value it already holds returns here, so no change notice is raised
                // for a write that changed nothing.
                if (isSelected == value)
                {
                    return;
                }

                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public ICanvasScaleHelper CanvasScaleHelper { get; }
        public IBannerContextMenuViewModel ContextMenuViewModel { get; private set; }

        #endregion

        #region Public methods

        public void Initialise(IBannerPropertiesModel bannerPropertiesModel, IBannerRegion region, IWall wall)
        {
            this.bannerPropertiesModel = bannerPropertiesModel;
            this.region = region;
            this.wall = wall;

            ContextMenuViewModel = bannerContextMenuViewModelFactory.Create();
            ContextMenuViewModel.Initialise(region, wall);

            SelectCommand = new RelayCommand(OnSelectCommand);

            // Moves reported by the region raise a BannerArea change so bound views re-read the
            // rectangle from the region, without going through the setter.
            this.region.RegionMoved += RegionOnRegionMoved;
        }

        private void RegionOnRegionMoved(object sender, NordeviaRect e)
        {
            OnPropertyChanged("BannerArea");
        }

        public void ClearRegion()
        {
            bannerPropertiesModel.ClearWindowRegion();
        }

        public async Task SwitchBannerAsync(Guid currentBannerRegionId, Guid newBannerDefinitionId, Point dropPoint)
        {
            await wall.SwitchBannerAsync(currentBannerRegionId, newBannerDefinitionId, dropPoint);
        }

        #endregion

        #region Private methods

        private void OnSelectCommand()
        {
            // Listeners receive the banner region id before the properties model or any message
            // sees the selection.
            SelectedBannerChanged?.Invoke(this, BannerRegionId);

            bannerPropertiesModel.SetBannerRegion(region);

            // These three messages carry the wall as token, so only recipients registered for that
            // wall receive them; the flyout messages below have no token and reach only recipients
            // registered without one.
            Messenger.Default.Send(new ClearSelectedWindowEventArgs(), wall);
            Messenger.Default.Send(new ClearSelectedSourceEventArgs(), wall);
            Messenger.Default.Send(new ClearSourcePropertiesMessage(), wall);
            Messenger.Default.Send(new CloseOsdFlyoutMessage(true) { DisplayWarning = true });
            Messenger.Default.Send(new CloseCarouselFlyoutMessage(true) { DisplayWarning = true });
            Messenger.Default.Send(new CloseColouredBorderFlyoutMessage(true) { DisplayWarning = true });
            Messenger.Default.Send(new CloseBannerFlyoutMessage() { DisplayWarning = true });
        }

        #endregion
    }
}
