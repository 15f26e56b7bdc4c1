/*
 * Wraps a cached object for read-only access; p_key is not stored.
 */
namespace Lormezo.Core.Caching {
	internal class CacheItem {
		private object item;
		public CacheItem(string p_key, ref object p_item) {
			item = p_item;
		}
		public object Item {
			get {return item;}
		}
	}
}
