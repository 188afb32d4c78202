/*
 * Rejects template cell sizes that are smaller than the minimum window size plus the wall's frame
 * border. A frame counts only when frames are enabled, and a failure throws TemplateSizeException
 * carrying the size given and the minimum required.
 */
using Core.Utility.Exceptions;
using Server.Core.Interface.Services;
using Server.Service.WallController.Constants;

namespace Server.Service.WallController.Validation
{
    public class TemplateCellSizeValidation : ITemplateCellSizeValidation
    {
        private readonly IWallConfigService wallConfigService;

        public TemplateCellSizeValidation(IWallConfigService wallConfigService)
        {
            this.wallConfigService = wallConfigService;
        }

        /// <summary>
        /// The frame sits on both sides of the cell, so a thickness of 5 with frames enabled adds
        /// 10 to each minimum. Width is checked first, so a cell too small in both directions
        /// reports only the width.
        /// </summary>
        public void ValidateWindowsCellSizeThrowOnMinErrors(double width, double height)
        {
            var frameSize = wallConfigService.WallConfig.FrameModel.FramesEnabled ? wallConfigService.WallConfig.FrameModel.Thickness * 2 : 0;

            if (width < WindowMinimumSize.Width + frameSize)
                throw new TemplateSizeException("100026", width, (double)(WindowMinimumSize.Width + frameSize));

            if (height < WindowMinimumSize.Height + frameSize)
                throw new TemplateSizeException("100025", height, (double)(WindowMinimumSize.Height + frameSize));
        }
    }
}
