/*
 * Enumerates crop states; Correct is value 0 and so the default.
 */
namespace Server.WebAPI.Interface.Models.Enums
{
    public enum CroppingState
    {
        Correct,
        OriginalResolutionChanged,
        OverCropped,
        Uncropped,
        ParentCropped,
        ChildCropped
    }
}
