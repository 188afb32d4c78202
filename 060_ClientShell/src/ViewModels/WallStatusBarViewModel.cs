/*
 * Supplies status bar text for a wall: a "server - wall" name and a line describing the open
 * layout, together with the window and banner property view models passed in. Initialise must be
 * called before WallServerName is read. It stores the wall, shows the current layout if there is
 * one, and subscribes to name and layout changes so the bound text stays current.
 */
using Client.Domain.Models;
using Client.Mvvm;
using Client.WallController;
using Client.WallController.Asset.StatusBar;
using Client.WallController.Models;
using Client.WallController.Windows.Interfaces;
using Core.Language.Interface.Language;

namespace Client.Shell.ViewModels
{
    public class WallStatusBarViewModel : ViewModelBase, IWallStatusBarViewModel
    {
        private readonly ITranslate translate;

        private IWall wall;
        private string layoutDisplayInfo;

        public WallStatusBarViewModel(ITranslate translate)
        {
            this.translate = translate;
        }
        
        /// <summary>
        /// Reads the stored wall, so it is valid only after Initialise. It is raised again whenever
        /// the wall's name changes.
        /// </summary>
        public string WallServerName => wall.ServerName + " - " + wall.WallName;

        public IWindowPropertiesViewModel WindowPropertiesViewModel { get; private set; }

        public IBannerPropertiesViewModel BannerPropertiesViewModel { get; private set; }

        public string LayoutDisplayInfo
        {
            get => layoutDisplayInfo;
            private set
            {
                layoutDisplayInfo = value;
                OnPropertyChanged(nameof(LayoutDisplayInfo));
            }
        }

        public void Initialise(IBannerPropertiesViewModel bannerPropertiesViewModel, IWall wall, IWindowPropertiesViewModel windowPropertiesViewModel)
        {
            this.wall = wall;

            if (wall.OpenLayoutInfo != null)
            {
                SetOpenLayoutInfo(wall.OpenLayoutInfo);
            }

            wall.WallNameChanged += (s, e) => OnPropertyChanged(nameof(WallServerName));
            wall.OpenLayoutChanged += (s, e) => SetOpenLayoutInfo(e.OpenLayoutInfo);

            WindowPropertiesViewModel = windowPropertiesViewModel;
            BannerPropertiesViewModel = bannerPropertiesViewModel;
        }

        /// <summary>
        /// Builds the layout text from the layout name, its dirty flag and its local ownership. For
        /// example, with the default texts, a dirty layout "Plan" that is local and locally owned
        /// gives " - LAYOUT: Plan * [Local Updateable]". An empty or null name clears the text
        /// instead.
        /// </summary>
        private void SetOpenLayoutInfo(OpenLayoutInfo openLayoutInfo)
        {
            if (string.IsNullOrEmpty(openLayoutInfo.LayoutName))
            {
                LayoutDisplayInfo = string.Empty;
                return;
            }
            
            var headerTranslation = translate.Element("StatusBarInformation", "0003", "LAYOUT:");
            var layoutNameString = " - " + headerTranslation + " " + openLayoutInfo.LayoutName;

            if (openLayoutInfo.IsDirty)
            {
                layoutNameString += " *";
            }

            // Only local layouts get a suffix: "[Local Updateable]" when locally owned, otherwise
            // "[Local Read-only]".
            if (openLayoutInfo.IsLocalLayout)
            {
                if (openLayoutInfo.LocallyOwned)
                {
                    layoutNameString += " " + translate.Element("StatusBarInformation", "0002", "[Local Updateable]");
                }
                else
                {
                    layoutNameString += " " + translate.Element("StatusBarInformation", "0001", "[Local Read-only]");
                }
            }

            LayoutDisplayInfo = layoutNameString;
        }
    }
}
