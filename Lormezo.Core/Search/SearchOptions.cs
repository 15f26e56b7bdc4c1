/*
 * Search option enumerations: which date field to filter on, which time range to apply, and which
 * kinds of document to include in results.
 */
namespace Lormezo.Core.Search
{
    public enum DateFilter
    {
        None,
        ModifyDate,
        CreateDate
    }

    public enum DateTimeRange
    {
        Today,
        Yesterday,
        ThisWeek,
        LastWeek,
        ThisMonth,
        LastMonth,
        ThisYear,
        LastYear,
        ExactDate
    }

    public enum DocumentType
    {
        All,
        Article,
        File,
        Tag,
        Reference,
        None
    }
}
