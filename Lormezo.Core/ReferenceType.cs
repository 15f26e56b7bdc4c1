using System.Resources;
using System.Xml.Serialization;
using Lormezo.Core.Utilities;

namespace Lormezo.Core
{
	/// <summary>
	/// ReferenceType
	/// </summary>
	public enum ReferenceType {
		/// <summary>
		/// There is no explicit numbering, so the order of these members sets their values.
		/// The newer screens (014) offer the types before Undefined; the program's reference screens
		/// (005) offer the ones after it.
		/// </summary>
		Buch, Magazin, Web, Video, Fernsehen, Kapitelbuch, Undefined,
		Book, WebPage, MagazineArticle, Journal, URL, Website, WebReference
	}

	/// <summary>
	/// Explicit values keep stored numbers stable if members are reordered.
	/// </summary>
	public enum SourceType {
		Book = 0,
		Internet = 1,
		Magazine = 2,
		Unknown = 3
	}
}
