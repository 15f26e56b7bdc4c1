/*
 * Holds one key string, set at construction and never changed afterwards; null is stored as given.
 */
namespace Lormezo.Core.Caching
{
	public class FetchItemEventArgs {
		private string key;

		public FetchItemEventArgs(string p_key) {
			key = p_key;
		}

		public string Key {
			get { return key; }
		}
	}
}
