namespace Server.Service.WallController.Operations.Banners;

using global::Core.Utility;
using Server.Domain.Models.Asset;
using System.Drawing;
using System.Threading.Tasks;

/// <summary>
/// Creates, updates and moves the native banner of a simple text region.
/// </summary>
public partial class BannerSimpleTextService
{
    public async Task UpdateAsync(IBannerRegion region, string text)
    {
        ValueGuard.ThrowIfNull(region, nameof(region));
        ValueGuard.ThrowIfNull(text, nameof(text));

        await this.synchronisationSemaphore.WaitAsync();
        try
        {
            var banner = region.BannerInstance;
            if (banner == null)
            {
                return;
            }

            var bannerText = RemoveUnsupportedUserSpecifiedTags(text, region.BannerDefinition.Id);
            await banner.UpdateAsync(CreateBannerEncoding(region.BannerDefinition, bannerText, banner.Height, region.DisplayFontSize));
        }
        finally
        {
            this.synchronisationSemaphore.Release();
        }
    }

    public async Task MoveAsync(IBannerRegion bannerRegion, Rectangle position)
    {
        ValueGuard.ThrowIfNull(bannerRegion, nameof(bannerRegion));

        await this.synchronisationSemaphore.WaitAsync();
        try
        {
            // The native banner cannot be moved, so it is rendered again at the new position.
            var banner = bannerRegion.BannerInstance;
            if (banner != null)
            {
                await banner.DisposeAsync();
            }

            await this.OpenInternalAsync(bannerRegion, bannerRegion.BannerDefinition.TextField ?? string.Empty, position.Location, position.Height, position.Right);
        }
        finally
        {
            this.synchronisationSemaphore.Release();
        }
    }

    private async Task OpenInternalAsync(IBannerRegion region, string text, Point origin, int height, int right)
    {
        var definition = region.BannerDefinition;
        ValueGuard.ThrowIfNull(definition, nameof(definition));

        var bannerText = CreateBannerEncoding(definition, RemoveUnsupportedUserSpecifiedTags(text, definition.Id), height, region.DisplayFontSize);
        var pixelIncrement = this.bannerHelper.GetBannerScrollSpeed(definition.ScrollSpeed, definition.IsDirectionRight);
        var iterations = this.bannerHelper.GetIterationValue(definition);

        var banner = this.bannersFactory.CreateBanner(bannerText, origin.X, origin.Y, right, pixelIncrement, iterations, definition.RssRefreshRate);
        banner.Height = height;
        region.BannerInstance = banner;

        await banner.StartAsync();

        var blinkSpeed = this.bannerHelper.GetBannerBlinkSpeed(definition.FlashSpeed);
        if (blinkSpeed > 0)
        {
            await banner.BlinkAsync(blinkSpeed, blinkSpeed);
        }

        Logger.Info($"Opened banner for definition {definition.Id} at {origin}");
    }
}
