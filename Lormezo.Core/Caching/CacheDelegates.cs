/*
 * Signatures for cache events: item expiry, and fetching an item's value.
 */
namespace Lormezo.Core.Caching
{
	public delegate void CacheItemExpiredEventHandler(object p_source, CacheItemExpiredEventArgs p_e);
	public delegate object FetchItemEventHandler(object p_source, FetchItemEventArgs p_e);
}
