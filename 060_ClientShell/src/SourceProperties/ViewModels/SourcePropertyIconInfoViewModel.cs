/*
 * Turns a source property's base64 icon text into a WPF BitmapFrame on first access and reuses
 * that result afterwards, returning null when there is no icon text.
 */
using Core.Utility;
using Server.WebAPI.Interface.Models.SourceProperties;
using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace Client.Shell.SourceProperties.ViewModels
{
    public class SourcePropertyIconInfoViewModel : SourcePropertyInfoViewModelBase<SourcePropertyIconInfo>
    {
        private readonly Lazy<BitmapFrame> bitmapFrame;

        public SourcePropertyIconInfoViewModel()
        {
            // The Lazy evaluates once, so later changes to IconBase64 are not reflected.
            // SourcePropertyInfo must be set before ApplicationIcon is first read. Invalid base64
            // throws FormatException, and the Lazy rethrows that on later reads.
            this.bitmapFrame = new Lazy<BitmapFrame>(() =>
            {
                if (!String.IsNullOrEmpty(this.SourcePropertyInfo.IconBase64))
                {
                    // BitmapCacheOption.OnLoad reads the whole image while the stream is open, so
                    // disposing the MemoryStream right after Create still leaves a usable frame.
                    using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(this.SourcePropertyInfo.IconBase64)))
                        return BitmapFrame.Create(ms, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                }
                return null;
            });
        }

        public BitmapFrame ApplicationIcon => this.bitmapFrame.Value;
    }
}
