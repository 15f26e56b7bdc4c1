namespace Lormezo.Core
{
	/// <summary>
	/// Summary description for Constants.
	/// </summary>
	public class Constants
	{
		public Constants()
		{
		}

		public static readonly string TERM_PROTOCOL="term://";
		public static readonly string DOMAIN_PROTOCOL="domain://";
		public static readonly string WIKI_PROTOCOL="wiki://";
		public static readonly string IMAGE_PROTOCOL="image://";
	}
}
