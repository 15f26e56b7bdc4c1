/*
 * A term entry plus one attachment path, as built by Domain.GetAllAttachments.
 */
namespace Lormezo.Core
{
	/// <summary>
	/// Summary description for TermFileEntry.
	/// </summary>
	public class TermFileEntry:TermEntry
	{
		public string Path;
		public TermFileEntry(string id, string title, string path):base(id,title)
		{
			this.Path=path;
		}
	}
}
