/*
 * Turns a stored wall configuration into the domain WallConfig. Values from its nested
 * display-control and layout settings become flat properties, and the frame model is built
 * separately. Configurations saved without a frame model get fixed defaults instead of failing.
 */
namespace Server.Data.Translators
{
    using System.Linq;

    using Core.Utility;

    using Domain.Models.Frame;

    using global::Server.Domain.Models;

    using JetBrains.Annotations;

    using Color = System.Windows.Media.Color;

    internal sealed class WallConfigDataToDomainTranslator : IWallConfigDataToDomainTranslator
    {
        [NotNull]
        public WallConfig Translate([NotNull] global::Shared.Data.Models.WallConfig dataWallConfig)
        {
            // DisplayControlSettings, LayoutSettings and ScreenRectangles are dereferenced below,
            // so the stored config must have them set. ScreenRectangles is copied into a new list,
            // so the domain object does not share the data model's collection.
            var frameModel = TranslateWallFrameModel(dataWallConfig);

            return new WallConfig
                   {
                       CLIPort = dataWallConfig.CLIPort,
                       CollaborationPort = dataWallConfig.CollaborationPort,
                       DesktopRelativeBounds = dataWallConfig.DesktopRelativeBounds,
                       DisplayControlSupported = dataWallConfig.DisplayControlSettings.DisplayControlSupported,
                       LastLayoutId = dataWallConfig.LayoutSettings.LastLayoutId,
                       SpecifiedLayoutId = dataWallConfig.LayoutSettings.SpecifiedLayoutId,
                       LastUpdated = dataWallConfig.LastUpdated,
                       OpenLayoutOnStartup = dataWallConfig.LayoutSettings.OpenLayoutOnStartup,
                       ScreenRectangles = dataWallConfig.ScreenRectangles.ToList(),
                       WallId = dataWallConfig.WallId,
                       WallName = dataWallConfig.WallName,
                       WallPort = dataWallConfig.WallPort,
                       WallStorageDirectory = dataWallConfig.WallStorageDirectory,
                       FrameModel = frameModel
                   };
        }

        private WallFrameModel TranslateWallFrameModel(global::Shared.Data.Models.WallConfig dataWallConfig)
        {
            WallFrameModel result;

            // Logic to handle older configs that do not have a frame model
            if (dataWallConfig.FrameModel == null)
            {
                // Defaults for configs without a frame: thickness 15, opaque mid grey (FromRgb
                // sets alpha to 255) and frames disabled.
                result = new WallFrameModel
                        {
                            Thickness = 15,
                            WallFrameColour = Color.FromRgb(128, 128, 128),
                            FramesEnabled = false
                        };
            }
            else
            {
                // A stored frame model is copied field by field into a new domain object.
                result = new WallFrameModel
                         {
                             Thickness = dataWallConfig.FrameModel.Thickness,
                             WallFrameColour = dataWallConfig.FrameModel.WallFrameColour,
                             FramesEnabled = dataWallConfig.FrameModel.FramesEnabled
                         };
            }

            return result;
        }

    }
}
