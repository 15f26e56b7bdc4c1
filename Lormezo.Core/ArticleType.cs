/*
 * Names the two kinds of article: a whole domain or a single term.
 */
namespace Lormezo.Core
{
	public enum ArticleType
	{
		Domain = 0,
		Term = 1
	}
}
