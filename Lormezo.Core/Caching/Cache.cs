namespace Lormezo.Core.Caching
{
	/// <summary>
	/// Keeps the most recently used items; adding beyond p_maxItems drops the least recently used.
	/// </summary>
	public class Cache
	{
		private Dictionary items;
		private int maxItems;

		public Cache(int p_maxItems, int p_initialCapacity)
		{
			items = new Dictionary(p_initialCapacity);
			maxItems = p_maxItems;
		}

		public object Get(string p_key)
		{
			lock (items)
			{
				return items[p_key];
			}
		}

		public void AddItem(string p_key, object p_item)
		{
			lock (items)
			{
				items.RemoveItem(p_key);
				items.Add(p_key, ref p_item);
				string dropped;
				while (items.Count > maxItems)
					items.Remove(out dropped);
			}
		}

		public void RemoveItem(string p_key)
		{
			lock (items)
			{
				items.RemoveItem(p_key);
			}
		}

		public void Clear()
		{
			lock (items)
			{
				items.Clear();
			}
		}
	}
}
