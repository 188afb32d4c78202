/*
 * Holds a banner's stored settings as a data contract whose member names often differ from the
 * property names. FontSize, Margin and the font scaling factor together set DefaultHeight, so
 * their setters and UpdateFontScaling recompute it. DefaultHeight has no public setter. WallId can
 * be set once and decides MediaLocation. Update copies the display and RSS settings from another
 * banner. It leaves Id, BannerDefinitionId, WallId, Lifetime and the scaling factor as they are.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace Server.Domain.Models.Asset
{
    using Enums;

    /// <summary>
    /// IsReference makes the serializer keep object identity, so a banner reached twice in one
    /// graph is written once and then referenced.
    /// </summary>
    [DataContract(IsReference = true)]
    public class BannerDefinition : IBannerDefinition
    {
        /// <summary>
        /// The empty Guid means no wall is assigned yet; see WallId.
        /// </summary>
        private Guid wallId;
        private int fontSize;
        private int margin;

        [DataMember(Name = "Id")]
        public string Id { get; set; }

        [DataMember(Name = "Uuid")]
        public Guid BannerDefinitionId { get; set; }

        [DataMember(Name = "Name")]
        public string BannerName { get; set; }

        [DataMember(Name = "RssStream")]
        public bool IsRssStream { get; set; }

        [DataMember(Name = "RssUrl")]
        public string RssUrl { get; set; }

        [DataMember(Name = "RssDelimiter")]
        public string RssDelimiter { get; set; }

        [DataMember(Name = "RssSeparator")]
        public string RssSeparator { get; set; }

        [DataMember(Name = "IsRssBrief")]
        public bool IsRssBrief { get; set; }

        [DataMember(Name = "Text")]
        public string TextField { get; set; }

        [DataMember(Name = "FontColour")]
        public Color FontColour { get; set; }

        /// <summary>
        /// A banner built with new gets its own FontInformation, starting at the 96/72 scaling
        /// factor.
        /// </summary>
        [DataMember(Name = "FontModel")]
        public FontInformation FontModel { get; set; } = new FontInformation();

        /// <summary>
        /// Read-only here; the name is changed through FontModel.FontName, as Update does.
        /// </summary>
        public string FontName => this.FontModel.FontName;

        [DataMember(Name = "FontSize")]
        public int FontSize
        {
            get => this.fontSize;
            set
            {
                // Setting the same size returns early and skips the height recalculation.
                if (this.fontSize == value)
                {
                    return;
                }

                this.fontSize = value;
                this.CalculateDefaultHeight();
            }
        }

        [DataMember(Name = "BgColour")]
        public Color BackgroundColour { get; set; }

        [DataMember(Name = "BgTransparent")]
        public bool IsBackgroundTransparent { get; set; }

        [DataMember(Name = "Margin")]
        public int Margin
        {
            get => this.margin;
            set
            {
                if (this.margin == value)
                {
                    return;
                }

                this.margin = value;
                this.CalculateDefaultHeight();
            }
        }

        [DataMember(Name = "DefaultWidth")]
        public int DefaultWidth { get; set; }

        /// <summary>
        /// Only CalculateDefaultHeight sets this, from FontSize, Margin and
        /// FontModel.FontScalingFactor.
        /// </summary>
        [DataMember(Name = "DefaultHeight")]
        public int DefaultHeight { get; private set; }

        [DataMember(Name = "Flash")]
        public BannerBlinkSpeed FlashSpeed { get; set; }

        [DataMember(Name = "Scroll")]
        public BannerScrollSpeed ScrollSpeed { get; set; }

        [DataMember(Name = "ScrollRight")]
        public bool IsDirectionRight { get; set; }

        [DataMember(Name = "Uid")]
        public Guid WallId
        {
            get => this.wallId;
            set
            {
                // Once a non-empty id is stored, any further set throws, even with the same value.
                // Assigning the empty Guid leaves the field open for a later set.
                if (this.wallId != default(Guid))
                {
                    throw new InvalidOperationException("Cannot set WallId twice");
                }

                this.wallId = value;
            }
        }

        /// <summary>
        /// An empty WallId means the banner belongs to no wall and is shared globally; any wall id
        /// makes it local to the server.
        /// </summary>
        public MediaLocation MediaLocation => this.WallId == default(Guid) ? MediaLocation.GlobalShared : MediaLocation.LocalToServer;

        [DataMember(Name = "Lifetime")]
        public SourceDefinitionLifetime Lifetime { get; set; }

        /// <summary>
        /// The serialized name ends in Seconds, but the stored value is a whole TimeSpan.
        /// </summary>
        [DataMember(Name = "RssRefreshSeconds")]
        public TimeSpan RssRefreshRate { get; set; }

        [DataMember(Name = "TextAlignment")]
        public TextAlignment TextAlignment { get; set; }

        public void Update(IBannerDefinition bannerDefinition)
        {
            // Copies field by field. The FontSize and Margin setters recompute DefaultHeight when
            // their values change, using this banner's own scaling factor.
            this.BannerName = bannerDefinition.BannerName;
            this.IsRssStream = bannerDefinition.IsRssStream;
            this.RssUrl = bannerDefinition.RssUrl;
            this.RssDelimiter = bannerDefinition.RssDelimiter;
            this.RssSeparator = bannerDefinition.RssSeparator;
            this.IsRssBrief = bannerDefinition.IsRssBrief;
            this.TextField = bannerDefinition.TextField;
            this.FontColour = bannerDefinition.FontColour;
            // Only the font name is copied into this banner's FontModel. The scaling factor is
            // not, so DefaultHeight keeps using the old factor even when the font name changes.
            this.FontModel.FontName = bannerDefinition.FontName;
            this.FontSize = bannerDefinition.FontSize;
            this.BackgroundColour = bannerDefinition.BackgroundColour;
            this.IsBackgroundTransparent = bannerDefinition.IsBackgroundTransparent;
            this.Margin = bannerDefinition.Margin;
            this.DefaultWidth = bannerDefinition.DefaultWidth;
            this.FlashSpeed = bannerDefinition.FlashSpeed;
            this.ScrollSpeed = bannerDefinition.ScrollSpeed;
            this.IsDirectionRight = bannerDefinition.IsDirectionRight;
            this.RssRefreshRate = bannerDefinition.RssRefreshRate;
            this.TextAlignment = bannerDefinition.TextAlignment;
        }

        public void UpdateFontScaling(FontInformation model)
        {
            // A scaling factor for a different font is ignored. The name check is an ordinal,
            // case-sensitive string comparison.
            if (model.FontName != this.FontModel.FontName)
            {
                return;
            }

            this.FontModel.FontScalingFactor = model.FontScalingFactor;
            this.CalculateDefaultHeight();
        }

        private void CalculateDefaultHeight()
        {
            // Pixel height is font size times scaling factor, rounded, plus the margin above and
            // below. Size 12 at 96/72 gives 16, and a margin of 5 adds 10, for 26. Math.Round
            // rounds halves to even, so 10.5 becomes 10.
            int fontHeight = (int)Math.Round(this.fontSize * this.FontModel.FontScalingFactor);
            this.DefaultHeight = fontHeight + (2 * this.Margin);
        }
    }
}
