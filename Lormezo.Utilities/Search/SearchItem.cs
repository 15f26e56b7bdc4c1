using System;
using System.Collections;
using System.Collections.Generic;

namespace Lormezo.Utilities.Search
{
	/// <summary>
	/// A term which matches the search criteria
	/// </summary>
	public class SearchItem
	{
		/// <summary>
		/// The id of the term
		/// </summary>
		public string TermId;

		/// <summary>
		/// The title of the term
		/// </summary>
		public string TermTitle;

		/// <summary>
		/// A text summary of the term, with matching text highlighted
		/// </summary>
		public string Summary;

		/// <summary>
		/// The number of matches for the search in the term
		/// </summary>
		public int Matches;

		public SearchItem (string termId, string title, string summary, int matches)
		{
			this.TermId = termId;
			this.TermTitle = title;
			this.Summary = summary;
			this.Matches = matches;
		}
	}

	/// <summary>
	/// A class used to sort search items
	/// </summary>
	public class SearchItemComparer : IComparer
	{
		int IComparer.Compare (Object x, Object y)
		{
			SearchItem a = (SearchItem) x;
			SearchItem b = (SearchItem) y;
			// Sorts by Matches in descending order: an item with 7 matches comes before one with
			// 3, since 3 - 7 is negative. Both arguments must be SearchItem, or the cast throws.
			return b.Matches - a.Matches;
		}
	}
}
