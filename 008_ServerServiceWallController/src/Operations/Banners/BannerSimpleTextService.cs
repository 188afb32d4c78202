/*
 * Renders plain-text banners into banner regions and tears them down again, with one instance-wide
 * semaphore so that opening and disposing on the same service never overlap. Callers pass a region
 * plus the text and desktop placement to OpenAsync. DisposeBannerAsync releases whatever native
 * banner the region currently holds. Two static helpers prepare the text. One builds the tag
 * prefix that sets font, size, height, transparency and colours. The other strips size and height
 * tags that users typed, so the service's own values win.
 */
namespace Server.Service.WallController.Operations.Banners;

using global::Core.Utility;
using NativeAPIs.BannersEasy.Factories;
using NativeAPIs.Shared.Banners.Interfaces;
using NLog;
using Server.Domain.Consts;
using Server.Domain.Models.Asset;
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

public partial class BannerSimpleTextService : IBannerSimpleTextService
{
    private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
    private readonly IBannersFactory bannersFactory;
    private readonly IBannerHelper bannerHelper;
    /// <summary>
    /// Capacity is 1, so it acts as an async lock for this instance only. Every public method here
    /// waits on it first and releases it in a finally block.
    /// </summary>
    private readonly SemaphoreSlim synchronisationSemaphore = new(initialCount: 1, maxCount: 1);

    /// <summary>
    /// Initializes a new instance of the <see cref="BannerSimpleTextService"/> class.
    /// </summary>
    /// <param name="bannersFactory">The banners factory.</param>
    /// <param name="bannerHelper">The banner helper.</param>
    public BannerSimpleTextService(IBannersFactory bannersFactory, IBannerHelper bannerHelper)
    {
        this.bannersFactory = bannersFactory;
        this.bannerHelper = bannerHelper;
    }

    public async Task DisposeBannerAsync(IBannerRegion region)
    {
        ValueGuard.ThrowIfNull(region, nameof(region));

        // Taken so a dispose cannot run while an open is still in progress on this service.
        await this.synchronisationSemaphore.WaitAsync();
        try
        {
            var banner = region.BannerInstance;
            // A region with no banner instance is left alone, so disposing twice or before opening
            // does nothing.
            if (banner != null)
            {
                await banner.DisposeAsync();
            }
        }
        finally
        {
            this.synchronisationSemaphore.Release();
        }
    }

    public async Task OpenAsync(IBannerRegion region, string text, Point origin, int height, int right)
    {
        ValueGuard.ThrowIfNull(region, nameof(region));
        ValueGuard.ThrowIfNull(text, nameof(text));

        await this.synchronisationSemaphore.WaitAsync();
        try
        {
            // The lock is held for the whole open, and is released even if OpenInternalAsync
            // throws.
            await this.OpenInternalAsync(region, text, origin, height, right);
        }
        finally
        {
            this.synchronisationSemaphore.Release();
        }
    }

    /// <summary>
    /// Builds a prefix of F, S, H, T, R, B and C tags, then appends the text unchanged.
    /// </summary>
    private static string CreateBannerEncoding(IBannerDefinition definition, string text, int bannerHeight, int displayFontSize)
    {
        var newText = string.Empty;
        var fontName = !ValueGuard.IsNullOrEmpty(definition.FontName) ? definition.FontName : BannerConstants.DefaultFont;
        newText += "<F:" + fontName + ">";
        // Any size of zero or below falls back to the minimum font size.
        var fontSize = displayFontSize > 0 ? displayFontSize.ToString() : BannerConstants.MinimumFontSize.ToString();
        newText += "<S:" + fontSize + ">";
        // Only exactly zero falls back to the default height. A negative height is written as it
        // stands.
        var height = bannerHeight != 0 ? bannerHeight.ToString() : BannerConstants.DefaultHeight.ToString();
        newText += "<H:" + height + ">";
        var backgroundColor = definition.IsBackgroundTransparent ? Color.Transparent : definition.BackgroundColour;
        var fontColour = definition.FontColour;
        newText += "<T:" + (definition.IsBackgroundTransparent ? "1" : "0") + ">";
        newText += "<R:0>";
        // Colours are written as alpha, blue, green, red in two-digit hex. For example, opaque red
        // (A=255, R=255, G=0, B=0) becomes 0xFF0000FF. A transparent background uses
        // Color.Transparent, which gives 0x00FFFFFF.
        newText += "<B:0x" + backgroundColor.A.ToString("X2") + backgroundColor.B.ToString("X2") + backgroundColor.G.ToString("X2") + backgroundColor.R.ToString("X2") + ">";
        newText += "<C:0x" + fontColour.A.ToString("X2") + fontColour.B.ToString("X2") + fontColour.G.ToString("X2") + fontColour.R.ToString("X2") + ">";
        newText += text;
        return newText;
    }

    /// <summary>
    /// Removes S and H tags in any letter case. For example, "&lt;s:12&gt;Hi&lt;H:40&gt;" becomes
    /// "Hi".
    /// </summary>
    private static string RemoveUnsupportedUserSpecifiedTags(string text, string bannerDefinitionId)
    {
        if (ValueGuard.IsNullOrEmpty(text))
        {
            return text;
        }

        try
        {
            // remove any font size tags, as we want to use the users specification
            text = Regex.Replace(text, "<S:[^>]*>", string.Empty, RegexOptions.IgnoreCase);

            if (ValueGuard.IsNullOrEmpty(text))
            {
                return text;
            }

            // remove the height tag as at present the banner text rendering will use this to override
            // the desktop starting position. We use it to calculate a font size based on margin, but
            // then reposition the banner after starting.
            return Regex.Replace(text, "<H:[^>]*>", string.Empty, RegexOptions.IgnoreCase);
        }
        catch (RegexMatchTimeoutException)
        {
            // On a timeout the text is returned as it stands at that point, which may already have
            // its S tags removed.
            Logger.Error($"BannerSImpleTextService - RegexMatchTimeoutException for banner definition with id: {bannerDefinitionId}");
            return text;
        }
    }
}
