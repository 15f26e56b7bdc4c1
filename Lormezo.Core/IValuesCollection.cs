/*
 * A non-generic collection that also exposes its stored values.
 */
using System.Collections;
using System.Collections.Generic;
using Lormezo.Core.Generic;

namespace Lormezo.Core
{
	public interface IValuesCollection : ICollection
	{
		ICollection Values {
			get;
		}
	}

}
