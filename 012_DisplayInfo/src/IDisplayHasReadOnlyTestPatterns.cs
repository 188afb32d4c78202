/*
 * Reports the current test pattern as a string, and its ValueSource names AvailableTestPatterns as
 * the list of patterns.
 */
using System.Collections.Generic;

namespace DisplayInfo {
    public interface IDisplayHasReadOnlyTestPatterns : IDisplay
    {
        [DisplayProperty(ValueSource = nameof(AvailableTestPatterns))]
        string TestPattern { get; }
        IReadOnlyList<string> AvailableTestPatterns { get; }
    }
}
