/*
 * Shared URL-style prefixes that mark what a link points to, such as terms, domains, images,
 * attachments and files. Domain.GetTermLinks builds its regex from TERM_PROTOCOL. The fields are
 * static readonly, so no instance is needed.
 */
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
		public static readonly string ATTACHMENT_PROTOCOL="attachment://";
		public static readonly string CIFS_PROTOCOL="cifs://";
		public static readonly string FILE_PROTOCOL="file://";
		public static readonly string REFERENCE_PROTOCOL="reference://";
		public static readonly string LormeZoFileProtocol="lormezofile://";
		public static readonly string ReferenceAttachmentProtocol="referenceattachment://";
	}
}
