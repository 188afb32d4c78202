/*
 * Wraps CodeHollow.FeedReader behind an interface: one call returns the HtmlFeedLink items found
 * for a URL, and the other reads a Feed.
 */
using CodeHollow.FeedReader;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Banners
{
  public interface IFeedReaderAbstraction
  {
    Task<IEnumerable<HtmlFeedLink>> GetFeedUrlsFromUrl(string rssFeed);

    Task<Feed> ReadAsync(string feedUrl);
  }
}
