/*
 * Converts on-screen display (OSD) settings to and from the types stored in layouts. Saving reads
 * the live OSD's font, text and background and position settings while holding its synchronisation
 * object, so that a single consistent set of values is stored. Restoring builds a new OsdModel,
 * adds it to the OSD repository and returns it, but only when the licence dongle type is not None.
 * Font and text sections may be null in either direction. The background and position section is
 * required, and a null section throws.
 */
namespace Server.Service.WallController.Operations.Layouts
{
    using System;
    using System.Drawing;
    using System.Threading;
    using Server.Core.Interface.Repositories;
    using Server.Domain.Models.Layouts;
    using Server.Domain.Models.Osd;
    using Shared.Licensing.Interface;

    public class LayoutOsdTranslator : ILayoutOsdTranslator
    {
        private readonly IOsdRepository repository;
        private readonly ILicensing licensing;

        public LayoutOsdTranslator(IOsdRepository repository, ILicensing licensing)
        {
            this.repository = repository;
            this.licensing = licensing;
        }

        /// <summary>
        /// Returns null for a null OSD; otherwise the result holds copies of the values, not
        /// references to the OSD's settings objects.
        /// </summary>
        public LayoutOsdModel TranslateToLayoutOsd(IOsdModel osd)
        {
            if (osd == null)
            {
                return null;
            }

            // The lock is held while all three settings sections are read, so other code that
            // locks the same object cannot change them partway through the copy.
            Monitor.Enter(osd.SynchronisationObject);

            try
            {
                return new LayoutOsdModel
                {
                    OsdId = osd.OsdId,
                    FontSettings = ConvertToLayoutOsdFont(osd.FontSettings),
                    TextSettings = ConvertToLayoutOsdText(osd.TextSettings),
                    BackgroundPositionSettings = ConvertToLayoutOsdBackgroundPosition(osd.BackgroundPositionSettings),
                };
            }
            finally
            {
                // Releasing in finally means the lock is freed even when a conversion throws, such
                // as for missing background settings.
                Monitor.Exit(osd.SynchronisationObject);
            }
        }

        /// <summary>
        /// Restoring is blocked when there is no licence dongle: the method returns null and the
        /// OSD is neither created nor added to the repository.
        /// </summary>
        public OsdModel RebuildOsdModel(LayoutOsdModel osdModel)
        {
            if (osdModel == null || this.licensing.GetDongleType() == DongleType.None)
            {
                return null;
            }

            var osd = new OsdModel
            {
                OsdId = osdModel.OsdId,
                FontSettings = ConvertFromLayoutOsdFont(osdModel.FontSettings),
                TextSettings = ConvertFromLayoutOsdText(osdModel.TextSettings),
                BackgroundPositionSettings = ConvertFromLayoutOsdBackgroundPosition(osdModel.BackgroundPositionSettings)
            };

            // Adding to the repository is a side effect of rebuilding, so calling this twice for
            // the same stored OSD adds two models with the same OsdId.
            this.repository.AddOsd(osd);

            return osd;
        }

        private LayoutOsdFont ConvertToLayoutOsdFont(OsdFont font)
        {
            if (font == null)
            {
                return null;
            }

            return new LayoutOsdFont
            {
                FontColourArgb = font.FontColour.ToArgb(),
                FontName = font.FontName,
                FontSize = font.FontSize,
                IsUnderlined = font.IsUnderlined,
                IsItalic = font.IsItalic,
                IsBold = font.IsBold,
            };
        }

        private LayoutOsdText ConvertToLayoutOsdText(OsdText text)
        {
            if (text == null)
            {
                return null;
            }

            return new LayoutOsdText
            {
                IsTextWrappingEnabled = text.IsTextWrappingEnabled,
                Text = text.Text
            };
        }

        private LayoutOsdBackgroundPosition ConvertToLayoutOsdBackgroundPosition(
            OsdBackgroundPosition position)
        {
            if (position == null)
            {
                // Unlike font and text, the background and position section is required, so a live
                // OSD without it cannot be saved into a layout.
                throw new ArgumentNullException("Background and Position information missing for OSD.", (Exception)null);
            }
            
            return new LayoutOsdBackgroundPosition
            {
                LeftMargin = position.LeftMargin,
                RightMargin = position.RightMargin,
                TopMargin = position.TopMargin,
                BottomMargin = position.BottomMargin,
                Alignment = position.Alignment,
                BackgroundColourArgb = position.BackgroundColour.ToArgb(),
                IsBackgroundTransparent = position.IsBackgroundTransparent,
                IsOsdScaled = position.IsOsdScaled,
                ScalingReferenceWidth = Convert.ToInt32(position.ScalingReferenceSize.Width),
                ScalingReferenceHeight = Convert.ToInt32(position.ScalingReferenceSize.Height)
            };
        }

        private OsdFont ConvertFromLayoutOsdFont(LayoutOsdFont font)
        {
            if (font == null)
            {
                return null;
            }

            return new OsdFont
            {
                FontColour = Color.FromArgb(font.FontColourArgb),
                FontName = font.FontName,
                FontSize = font.FontSize,
                IsUnderlined = font.IsUnderlined,
                IsItalic = font.IsItalic,
                IsBold = font.IsBold,
            };
        }

        private OsdText ConvertFromLayoutOsdText(LayoutOsdText text)
        {
            if (text == null)
            {
                return null;
            }

            return new OsdText
            {
                IsTextWrappingEnabled = text.IsTextWrappingEnabled,
                Text = text.Text
            };
        }

        private OsdBackgroundPosition ConvertFromLayoutOsdBackgroundPosition(
            LayoutOsdBackgroundPosition position)
        {
            if (position == null)
            {
                // A stored OSD without a background and position section cannot be rebuilt; this
                // throws before anything is added to the repository.
                throw new ArgumentNullException("Background and Position information missing for OSD.", (Exception)null);
            }

            return new OsdBackgroundPosition
            {
                LeftMargin = position.LeftMargin,
                RightMargin = position.RightMargin,
                TopMargin = position.TopMargin,
                BottomMargin = position.BottomMargin,
                Alignment = position.Alignment,
                BackgroundColour = Color.FromArgb(position.BackgroundColourArgb),
                IsBackgroundTransparent = position.IsBackgroundTransparent,
                IsOsdScaled = position.IsOsdScaled,
                ScalingReferenceSize = new Size(position.ScalingReferenceWidth, position.ScalingReferenceHeight)
            };
        }
    }
}
