/*
 * Carries the key and item of an expired cache entry; both are set once by the constructor and
 * exposed read-only.
 */
namespace Lormezo.Core.Caching
{
	/// <summary>
	///    Summary description for CacheItemExpiredEventArgs.
	/// </summary>
	public class CacheItemExpiredEventArgs
	{
		private string key = null;
		private object item = null;

		public CacheItemExpiredEventArgs( string p_key, ref object p_item) 
		{
			this.key = p_key;
			this.item = p_item;
		}

		public object Item 
		{
			get
			{
				return this.item;
			}
		}
		
		public string Key 
		{
			get
			{
				return this.key;
			}
		}

	}
}
