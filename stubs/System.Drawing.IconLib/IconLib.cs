// Stand-in for the IconLib library (System.Drawing.IconLib, not served here): only the members this project calls.
// An icon is kept as one 32-bit image, scaled to 256x256 for the Vista format and stored as PNG in the .ico data.
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace System.Drawing.IconLib
{
    public enum IconOutputFormat
    {
        Vista,
    }

    public enum MultiIconFormat
    {
        ICO,
    }

    /// <summary>A set of named icons, one of which is selected for saving.</summary>
    public class MultiIcon : List<SingleIcon>
    {
        public int SelectedIndex { get; set; } = -1;

        public SingleIcon Add(string name)
        {
            var singleIcon = new SingleIcon(name);
            this.Add(singleIcon);
            return singleIcon;
        }

        public void Save(string fileName, MultiIconFormat format)
        {
            SingleIcon selected = this[this.SelectedIndex < 0 ? 0 : this.SelectedIndex];
            File.WriteAllBytes(fileName, selected.ToIco());
        }
    }

    /// <summary>One icon, made from an image.</summary>
    public class SingleIcon
    {
        private const int VistaSize = 256;
        private byte[] png;
        private int width;
        private int height;

        public SingleIcon(string name)
        {
            this.Name = name;
        }

        public string Name { get; }

        public Icon Icon
        {
            get
            {
                using (var stream = new MemoryStream(this.ToIco()))
                {
                    return new Icon(stream);
                }
            }
        }

        public void CreateFrom(string fileName, IconOutputFormat format)
        {
            using (var bitmap = new Bitmap(fileName))
            {
                this.CreateFrom(bitmap, format);
            }
        }

        public void CreateFrom(Bitmap bitmap, IconOutputFormat format)
        {
            using (var scaled = new Bitmap(VistaSize, VistaSize, PixelFormat.Format32bppArgb))
            {
                using (Graphics graphics = Graphics.FromImage(scaled))
                {
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graphics.DrawImage(bitmap, 0, 0, VistaSize, VistaSize);
                }

                using (var stream = new MemoryStream())
                {
                    scaled.Save(stream, ImageFormat.Png);
                    this.png = stream.ToArray();
                }
            }

            this.width = VistaSize;
            this.height = VistaSize;
        }

        internal byte[] ToIco()
        {
            if (this.png == null)
            {
                throw new InvalidOperationException($"Icon '{this.Name}' has no image.");
            }

            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                // ICONDIR: reserved, type 1 (icon), one entry.
                writer.Write((short)0);
                writer.Write((short)1);
                writer.Write((short)1);

                // ICONDIRENTRY: a size of 256 is written as 0.
                writer.Write((byte)(this.width >= 256 ? 0 : this.width));
                writer.Write((byte)(this.height >= 256 ? 0 : this.height));
                writer.Write((byte)0);
                writer.Write((byte)0);
                writer.Write((short)1);
                writer.Write((short)32);
                writer.Write(this.png.Length);
                writer.Write(6 + 16);

                writer.Write(this.png);
                writer.Flush();
                return stream.ToArray();
            }
        }
    }
}
