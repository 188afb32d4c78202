/*
 * Holds a layout file path with the index it was added at, and derives a display path that keeps
 * at most the last 42 characters behind a "..." prefix.
 */
using Core.Utility;

namespace Client.WallController.Layouts.Models
{
    public class LocalLayoutDisplayModel
    {
        private const int DisplayDirectoryLength = 42;

        public LocalLayoutDisplayModel(string path, int addedIndex)
        {
            ValueGuard.ThrowIfNull(addedIndex, nameof(addedIndex));
            Path = path;
            AddedIndex = addedIndex;
        }

        public string ShortenPath
        {
            get
            {
                if (Path.Length < DisplayDirectoryLength)
                {
                    return Path;
                }

                // A 50-character path gives index 8, keeping its last 42 characters; the cut then
                // moves forward to the first backslash so the text starts at a folder boundary
                // when one exists.
                int index = Path.Length - DisplayDirectoryLength;
                string result = Path.Substring(index);

                int separatorIndex = result.IndexOf('\\');

                if (separatorIndex > 0)
                {
                    return "..." + result.Substring(separatorIndex);
                }
                else
                {
                    return "..." + result;
                }
            }
        }

        public string Path { get; }

        public int AddedIndex { get; }
    }
}
