/*
 * Plain OSD text settings without change notification: the text, which defaults to empty, and
 * whether wrapping is on, which defaults to off.
 */
namespace Client.WallController.OSD.Model
{
    public class OsdTextModel
    {
        public OsdTextModel()
        {
            OsdText = string.Empty;
            IsTextWrappingEnabled = false;
        }
        
        public string OsdText { get; set; }
        public bool IsTextWrappingEnabled { get; set; }
    }
}
