/*
 * Holds only a settable DisplayWarning flag and does not derive from CloseFlyoutMessage.
 */
namespace Client.WallController.Messages
{
    public class CloseBannerFlyoutMessage
    {
        public bool DisplayWarning { get; set; }
    }
}
