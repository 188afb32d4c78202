/*
 * Shows RSS feed text in banner regions through the simple text service and refreshes it when the
 * feed changes. A feed URL is resolved from the configured address, its items are read, their HTML
 * tags are stripped and the items are joined into one string. Change detection sends a GET through
 * the ETag handler, so an unchanged feed can answer 304. Every public operation takes one static
 * semaphore, so these operations run one at a time across all instances. The private helpers do
 * not take the semaphore because their callers already hold it, and SemaphoreSlim is not
 * re-entrant. HTTP and XML failures surface as BannerRssUrlException.
 */
using CodeHollow.FeedReader;
using Core.Utility;
using Core.Utility.Exceptions;
using Core.Utility.Factories;
using NativeAPIs.Shared.Banners.Interfaces;
using NLog;
using Server.Domain.Models.Asset;
using Server.Service.WallController.Exceptions;
using Server.Service.WallController.Interface.Asset;
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;


namespace Server.Service.WallController.Operations.Banners
{
    public class BannerRssService : IBannerRssService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Static with a count of 1, so the lock is shared by every instance and only one holder
        /// runs at a time.
        /// </summary>
        private static readonly SemaphoreSlim SynchronisationSemaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// The lazy match removes each tag from '&lt;' to the nearest '&gt;':
        /// "&lt;b&gt;Hi&lt;/b&gt;" becomes "Hi".
        /// </summary>
        private static readonly Regex HtmlRegex = new Regex("<.*?>", RegexOptions.Compiled);

        private readonly IBannerSimpleTextService bannerSimpleTextService;
        private readonly IFeedReaderAbstraction feedReaderAbstraction;
        private readonly IEtagHttpClientHandler etagHttpClientHandler;
        private readonly IHttpClientFactory httpClientFactory;

        public BannerRssService(
            IBannerSimpleTextService bannerSimpleTextService, 
            IFeedReaderAbstraction feedReaderAbstraction,
            IEtagHttpClientHandler etagHttpClientHandler,
            IHttpClientFactory httpClientFactory)
        {
            this.bannerSimpleTextService = bannerSimpleTextService;
            this.feedReaderAbstraction = feedReaderAbstraction;
            this.etagHttpClientHandler = etagHttpClientHandler;
            this.httpClientFactory = httpClientFactory;
        }

        public async Task DisposeBannerAsync(IBannerRegion region)
        {
            ValueGuard.ThrowIfNull(region, nameof(region));

            await SynchronisationSemaphore.WaitAsync().ConfigureAwait(false);
            try
            {
                // Dropping the stored ETag for this URL means the next request for the same key is
                // sent without If-None-Match.
                await this.etagHttpClientHandler.ClearCacheForUriAsync(region.BannerDefinition.RssUrl).ConfigureAwait(false);

                var bannerInstance = region.BannerInstance;
                if (bannerInstance != null)
                {
                    await bannerInstance.DisposeAsync().ConfigureAwait(false);
                }
            }
            finally
            {
                SynchronisationSemaphore.Release();
            }
        }

        public async Task UpdateBannerAsync(IBannerRegion region)
        {
            ValueGuard.ThrowIfNull(region, nameof(region));
            // The instance is checked before the lock is taken, and again below once it is held.
            ValueGuard.ThrowIfNull(region.BannerInstance, nameof(region.BannerInstance));

            await SynchronisationSemaphore.WaitAsync().ConfigureAwait(false);
            try
            {
                ValueGuard.ThrowIfNull(region.BannerDefinition, nameof(region.BannerDefinition));

                if (!region.BannerDefinition.IsRssStream)
                {
                    throw new InvalidOperationException(nameof(region.BannerDefinition.IsRssStream));
                }

                // The feed text is fetched before the instance check, so a feed error is raised
                // even if the instance has gone.
                var textToUpdate = await this.GetRssTextAsync(region.BannerDefinition).ConfigureAwait(false);

                // Another operation holding the lock can clear the instance meanwhile, since a
                // failed open sets it to null, so it is checked again here.
                if (region.BannerInstance != null)
                {
                    Logger.Info($"Updating Rss feed Banner with id {region.BannerDefinition.Id} and url: {region.BannerDefinition.RssUrl}");
                    await this.bannerSimpleTextService.UpdateAsync(region, textToUpdate).ConfigureAwait(false);
                    // Restarting the timer keeps IsBannerUpdateRequired returning false until the
                    // next period expires.
                    await region.BannerInstance.ResetUpdateTimerAsync().ConfigureAwait(false);
                }
            }
            finally
            {
                SynchronisationSemaphore.Release();
            }
        }

        public async Task<bool> IsBannerUpdateRequired(IBannerRegion region)
        {
            ValueGuard.ThrowIfNull(region, nameof(region));
            ValueGuard.ThrowIfNull(region.BannerDefinition, nameof(region.BannerDefinition));

            await SynchronisationSemaphore.WaitAsync().ConfigureAwait(false);
            try
            {
                if (!region.BannerDefinition.IsRssStream)
                {
                    throw new InvalidOperationException(nameof(region.BannerDefinition));
                }

                // While the timer is running no network request is made; only an expired timer
                // leads to the feed check.
                if (!region.BannerInstance.HasUpdateTimerExpired)
                {
                    return false;
                }

                // A URL that is not well-formed, or one whose feed discovery returns null, is
                // reported as an RSS URL error instead of as "no change".
                var feedUrl = await this.GetFeedUrlAsync(region.BannerDefinition.RssUrl).ConfigureAwait(false);
                if (feedUrl == null)
                {
                    throw new BannerRssUrlException("100055");
                }

                return await this.HasContentChangedAsync(feedUrl).ConfigureAwait(false);
            }
            finally
            {
                SynchronisationSemaphore.Release();
            }
        }

        public async Task OpenAsync(IBannerRegion region, Point origin, int height, int right)
        {
            await SynchronisationSemaphore.WaitAsync().ConfigureAwait(false);
            try
            {
                // Taking the lock here and delegating lets MoveAsync reuse OpenInternalAsync while
                // it already holds the lock.
                await this.OpenInternalAsync(region, origin, height, right).ConfigureAwait(false);
            }
            finally
            {
                SynchronisationSemaphore.Release();
            }
        }

        public async Task MoveAsync(IBannerRegion bannerRegion, Rectangle position)
        {
            ValueGuard.ThrowIfNull(bannerRegion, nameof(bannerRegion));

            await SynchronisationSemaphore.WaitAsync().ConfigureAwait(false);
            try
            {
                // The native banner cannot be moved, so the feed is rendered again at the new position.
                var bannerInstance = bannerRegion.BannerInstance;
                if (bannerInstance != null)
                {
                    await bannerInstance.DisposeAsync().ConfigureAwait(false);
                }

                // The rectangle is split into origin, height and right edge: (100, 50, 400, 30)
                // gives origin (100, 50), height 30 and right 500.
                await this.OpenInternalAsync(bannerRegion, position.Location, position.Height, position.Right).ConfigureAwait(false);
            }
            finally
            {
                SynchronisationSemaphore.Release();
            }
        }

        private async Task OpenInternalAsync(IBannerRegion region, Point origin, int height, int right)
        {
            ValueGuard.ThrowIfNull(region, nameof(region));
            ValueGuard.ThrowIfNull(region.BannerDefinition, nameof(region.BannerDefinition));

            if (!region.BannerDefinition.IsRssStream)
            {
                throw new InvalidOperationException(nameof(region.BannerDefinition.IsRssStream));
            }

            try
            {
                var titleText = await this.GetRssTextAsync(region.BannerDefinition).ConfigureAwait(false);
                Logger.Info($"Created Rss feed Banner with id {region.BannerDefinition.Id} and url: {region.BannerDefinition.RssUrl}");
                await this.bannerSimpleTextService.OpenAsync(region, titleText, origin, height, right).ConfigureAwait(false);
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is XmlException)
            {
                Logger.Error(ex);
                region.BannerInstance = null;
                throw new BannerRssUrlException("100055");
            }
        }

        /// <summary>
        /// Builds the banner text from every item that has a title or a description. Each item adds
        /// delimiter, space, title and space, then, unless the banner is brief, separator, space,
        /// description and space. With delimiter "|" and separator "-", an item titled "A" and
        /// described "B" adds "| A - B ", or "| A " when brief. A feed with no usable items gives
        /// an empty string.
        /// </summary>
        private async Task<string> GetRssTextAsync(IBannerDefinition definition)
        {
            ValueGuard.ThrowIfNull(definition, nameof(definition));
            try
            {
                var feedUrl = await this.GetFeedUrlAsync(definition.RssUrl).ConfigureAwait(false);
                if (feedUrl == null)
                {
                    throw new BannerRssUrlException("100055");
                }

                var feed = await this.feedReaderAbstraction.ReadAsync(feedUrl).ConfigureAwait(false);
                var titleText = string.Empty;
                var newsDelimiter = definition.RssDelimiter;
                var newsSeparator = definition.RssSeparator;

                foreach (var item in feed.Items.Where(item => !ValueGuard.IsNullOrEmpty(item.Title) || !ValueGuard.IsNullOrEmpty(item.Description)))
                {
                    var title = ValueGuard.IsNullOrEmpty(item.Title) ? string.Empty : HtmlRegex.Replace(item.Title, string.Empty);
                    var description = ValueGuard.IsNullOrEmpty(item.Description) ? string.Empty : HtmlRegex.Replace(item.Description, string.Empty);

                    titleText += newsDelimiter + " " + title + " " + (definition.IsRssBrief ? string.Empty : newsSeparator + " " + description + " ");
                }

                return titleText;
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is XmlException)
            {
                Logger.Error(ex);
                throw new BannerRssUrlException("100055");
            }
        }

        /// <summary>
        /// Throws on a null, empty or whitespace URL and returns null when it is not absolute and
        /// well-formed or when discovery returns null. When the page lists no feed links the URL
        /// itself is taken as the feed; otherwise the first discovered link is used.
        /// </summary>
        private async Task<string> GetFeedUrlAsync(string rssFeedUrl)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(rssFeedUrl, nameof(rssFeedUrl));

            if (!Uri.IsWellFormedUriString(rssFeedUrl, UriKind.Absolute))
            {
                return null;
            }

            var feedUrls = await this.feedReaderAbstraction.GetFeedUrlsFromUrl(rssFeedUrl).ConfigureAwait(false);

            if (feedUrls == null)
            {
                return null;
            }

            var feedLinks = feedUrls.ToList();
            if (!feedLinks.Any())
            {
                return rssFeedUrl;
            }

            return feedLinks.First().Url;
        }

        /// <summary>
        /// Returns true only on a success status. A 304, any other failure status, a null client or
        /// an HttpRequestException all count as "no change", and a message is logged for failures
        /// that are not 304.
        /// </summary>
        private async Task<bool> HasContentChangedAsync(string url)
        {
            var httpClient = this.httpClientFactory.CreateHttpClient(this.etagHttpClientHandler as EtagHttpClientHandler);
            if (httpClient == null)
            {
                return false;
            }

            // The absolute URL is set as the base address and also passed to GetAsync, so the
            // request goes to exactly this URL.
            httpClient.BaseAddress = new Uri(url);

            try
            {
                // The response is disposed unread; only its status code is used.
                using (var message = await httpClient.GetAsync(url).ConfigureAwait(false))
                {
                    if (!message.IsSuccessStatusCode)
                    {
                        if (message.StatusCode.Equals(HttpStatusCode.NotModified))
                        {
                            return false;
                        }

                        Logger.Error($"Failed to check status for RSS feed with url: {url}");
                        return false;
                    }
                }
            }
            catch (HttpRequestException e)
            {
                // The "304" message check only decides whether to log, because both branches
                // return false.
                if (!e.Message.Contains("304"))
                {
                    Logger.Error($"Failed to check status for RSS feed with url: {url}");
                    return false;
                }

                return false;
            }

            return true;
        }
    }
}
