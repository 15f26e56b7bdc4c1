/*
 * Wraps a list of search result items with a total count; TotalResults is stored as given, not
 * derived from Items.Count.
 */
using System;
using System.Collections.Generic;

namespace Lormezo.Core.Search
{
    [Serializable]
    public class SearchResult
    {
        public List<SearchResultItem> Items { get; private set; }
        public int TotalResults { get; private set; }

        public SearchResult(List<SearchResultItem> items, int totalResults)
        {
            Items = items;
            TotalResults = totalResults;
        }
    }
}
