/*
 * Stores objects in the ASP.NET runtime cache under a string key and reads them back. Entries
 * added through Add depend on a file and are dropped when that file changes.
 */
using System;
using System.Threading;
using System.Collections;
using System.Web;
using System.Web.Caching; 

namespace Lormezo.Core
{
	public class CacheManager
	{
		// cache
		private static HttpRuntime _httpRuntime;
		private Hashtable _cache;
		private ReaderWriterLock rwl = new ReaderWriterLock ();

		public CacheManager()
		{
			_httpRuntime = new HttpRuntime ();
		}

		public object Get ( string key )
		{
			return HttpRuntime.Cache [key];
		}

		public void Add ( string key, object o, string filename )
		{
			CacheDependency dependency = new CacheDependency ( filename );
			// Sliding expiration of one minute: an entry that is not read for a minute is evicted.
			HttpRuntime.Cache.Insert ( key, o, dependency,
				Cache.NoAbsoluteExpiration,
				new TimeSpan ( 0, 1, 0 ) );
		}

		public void Remove ( string key )
		{
		}
	}
}
