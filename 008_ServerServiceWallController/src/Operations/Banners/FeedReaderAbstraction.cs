/*
 * Thin instance wrapper over the static FeedReader calls for finding feed links on a page and
 * reading a feed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CodeHollow.FeedReader;

namespace Server.Service.WallController.Operations.Banners
{
	public class FeedReaderAbstraction : IFeedReaderAbstraction
	{
        public async Task<IEnumerable<HtmlFeedLink>> GetFeedUrlsFromUrl(string rssFeed)
        {
            return await FeedReader.GetFeedUrlsFromUrlAsync(rssFeed, true);
        }

        public async Task<Feed> ReadAsync(string feedUrl)
        {
            return await FeedReader.ReadAsync(feedUrl, true);
        }
    }
}
