/*
 * Makes TestPattern settable by hiding the read-only getter; choices come from
 * AvailableTestPatterns.
 */
namespace DisplayInfo {
    public interface IDisplayHasTestPatterns : IDisplayHasReadOnlyTestPatterns, IDisplay
    {
        [DisplayProperty(ValueSource = nameof(IDisplayHasReadOnlyTestPatterns.AvailableTestPatterns))]
        new string TestPattern { get; set; }
    }
}
