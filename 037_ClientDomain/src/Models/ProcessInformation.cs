/*
 * Process details whose base64 icon string is decoded into a BitmapFrame each time it is set,
 * keeping ApplicationIcon in step with ApplicationIconBase64.
 */
using System.IO;
using System.Windows.Media.Imaging;

namespace Client.Domain.Models
{
    public class ProcessInformation
    {
        private string applicationIconBase64;

        public string ApplicationIconBase64
        {
            get => applicationIconBase64;
            set
            {
                applicationIconBase64 = value;
                if (!string.IsNullOrEmpty(ApplicationIconBase64))
                {
                    using (var memoryStream = new MemoryStream(System.Convert.FromBase64String(ApplicationIconBase64)))
                    {
                        // OnLoad reads the whole image before the using block disposes the stream;
                        // invalid base64 throws after the string field is already assigned,
                        // leaving the previous icon in place.
                        ApplicationIcon = BitmapFrame.Create(memoryStream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                    }
                }
                else
                {
                    ApplicationIcon = null;
                }
            }
        }

        public BitmapFrame ApplicationIcon { get; private set; }

        public string CommandLineArguments { get; set; }

        public string Filename { get; set; }
        public string Filepath { get; set; }
        public string WindowTitle { get; set; }
    }
}
