/*
 * Immutable pair of a search string and a flag marking that search as temporary, both set at
 * construction.
 */
namespace Client.WallController.Models
{
    public class SearchTerm
    {
        public SearchTerm(string term, bool temporarySearch)
        {
            Term = term;
            TemporarySearch = temporarySearch;
        }

        public string Term { get; }

        public bool TemporarySearch { get; }
    }
}
