/*
 * Interfaces for typed collections that are also enumerable, and for paired node and value
 * collections.
 */
using System.Collections;
using System.Collections.Generic;

namespace Lormezo.Core.Generic
{
	public interface IEnumerableCollection<T> : IEnumerable<T>, ICollection
	{
		bool Contains(T item);
	}

	public interface IEnumerableCollectionPair<T>
	{
		IEnumerableCollection<INode<T>> Nodes {
			get;
		}

		IEnumerableCollection<T> Values {
			get;
		}
	}
}
