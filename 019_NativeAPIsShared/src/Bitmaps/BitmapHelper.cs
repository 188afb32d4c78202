using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using NativeAPIs.Shared.Windows;

namespace NativeAPIs.Shared.Bitmaps
{
    public static class BitmapHelper
    {
        private const uint BiRgb = 0;

        /// <summary>
        /// Describes an uncompressed bitmap of the given size and format. The height is negative: the rows
        /// run top-down, as in the buffer of a locked <see cref="Bitmap"/>.
        /// </summary>
        public static BitmapInfoHeader CreateBitmapInfoheaderFromSizeAndFormat(int width, int height, PixelFormat pixelFormat)
        {
            var bitCount = Image.GetPixelFormatSize(pixelFormat);
            var stride = ((width * bitCount + 31) / 32) * 4;

            return new BitmapInfoHeader
            {
                Size = (uint)Marshal.SizeOf<BitmapInfoHeader>(),
                Width = width,
                Height = -height,
                Planes = 1,
                BitCount = (ushort)bitCount,
                Compression = BiRgb,
                SizeImage = (uint)(stride * height),
            };
        }

        /// <summary>
        /// Copies the header that describes <paramref name="bitmap"/> to unmanaged memory; free it with
        /// <see cref="Marshal.FreeHGlobal"/>.
        /// </summary>
        public static IntPtr BitmapInfoPointerFromBitmap(this Bitmap bitmap)
        {
            var header = CreateBitmapInfoheaderFromSizeAndFormat(bitmap.Width, bitmap.Height, bitmap.PixelFormat);
            var pointer = Marshal.AllocHGlobal(Marshal.SizeOf<BitmapInfoHeader>());
            Marshal.StructureToPtr(header, pointer, false);
            return pointer;
        }
    }
}
