// Stand-in for the Enterprise Library caching block (Microsoft.Practices.EnterpriseLibrary.Caching):
// the default cache manager hands the work on to System.Runtime.Caching.MemoryCache.
using System;
using System.Linq;
using System.Runtime.Caching;
using Microsoft.Practices.EnterpriseLibrary.Caching.Expirations;

namespace Microsoft.Practices.EnterpriseLibrary.Caching
{
    public enum CacheItemPriority
    {
        Normal
    }

    public interface ICacheManager
    {
        object this[string key] { get; }
        void Add(string key, object value, CacheItemPriority scavengingPriority, object refreshAction, SlidingTime expiration);
        void Remove(string key);
        bool Contains(string key);
        void Flush();
    }

    public static class CacheFactory
    {
        private static readonly ICacheManager defaultManager = new MemoryCacheManager();

        public static ICacheManager GetCacheManager()
        {
            return defaultManager;
        }
    }

    internal class MemoryCacheManager : ICacheManager
    {
        private readonly MemoryCache cache = new MemoryCache("CacheManager");

        public object this[string key]
        {
            get { return cache.Get(key); }
        }

        /// <summary>
        /// Unlike the Enterprise Library cache, this stub ignores the scavenging priority and the
        /// refresh action, so nothing is called back when an item expires; only the sliding time is
        /// applied.
        /// </summary>
        public void Add(string key, object value, CacheItemPriority scavengingPriority, object refreshAction, SlidingTime expiration)
        {
            CacheItemPolicy policy = new CacheItemPolicy();
            if (expiration != null)
                policy.SlidingExpiration = expiration.Time;
            cache.Set(key, value, policy);
        }

        public void Remove(string key)
        {
            cache.Remove(key);
        }

        public bool Contains(string key)
        {
            return cache.Contains(key);
        }

        public void Flush()
        {
            foreach (string key in cache.Select(item => item.Key).ToList())
                cache.Remove(key);
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Caching.Expirations
{
    public class SlidingTime
    {
        public SlidingTime(TimeSpan time)
        {
            Time = time;
        }

        public TimeSpan Time { get; private set; }
    }
}
