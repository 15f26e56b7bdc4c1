/*
 * Keeps cached items by string key in access order: Add appends, reading through the indexer moves
 * a found item to the end, and Remove(out key) takes the first, least recently added or read. E.g.
 * add a, b, c, then read a; Remove yields b and leaves c, a.
 */
namespace Lormezo.Core.Caching
{
	using System;
	using System.Collections.Specialized;

	/// <summary>
	///    Summary description for Dictionary.
	/// </summary>
	internal class Dictionary : NameObjectCollectionBase
	{
		public Dictionary( int p_initialCapacity ) : base(p_initialCapacity)
		{

		}

		public Object Remove(out string p_key)
		{
			if( this.Count < 1 ) {
				p_key = null;
				return null;
			}
			Object result = this.BaseGet(0);
			p_key = this.BaseGetKey(0);
			this.BaseRemoveAt(0);
			return result;
		}

		public object this[ string p_key ]
		{
			get 
			{
				return this.ResetItem(p_key);
			}
		}

		public void Add( string p_key, ref object p_item ) 
		{
			this.BaseAdd(p_key,p_item);
		}

		public void RemoveItem( string key )	
		{
			this.BaseRemove(key);

		}


		private Object ResetItem( string p_key )
		{
			Object item = this.BaseGet(p_key);
			if( item != null ) 
			{
				this.BaseRemove(p_key);
				this.BaseAdd(p_key,item);
			}
			return item;
		}

		public void Clear()
		{
			this.BaseClear();
		}
	}
}
