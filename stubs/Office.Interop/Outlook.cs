// Stand-in for the Office interop assemblies (NetOffice.OutlookApi, lormeZo.Outlook9.Interop): Outlook is a host program that is not here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace NetOffice.OutlookApi.Enums
{
	public enum OlSaveAsType { olTXT = 0, olRTF = 1, olTemplate = 2, olMSG = 3, olDoc = 4, olHTML = 5, olVCard = 6, olVCal = 7, olICal = 8, olMSGUnicode = 9 }
}

namespace NetOffice.OutlookApi
{
	// Without a running Outlook there is no explorer window, so its selection is empty.
	public class Application
	{
		public _Explorer ActiveExplorer()
		{
			// Outlook gives null when no explorer window is open, but here a new explorer with an
			// empty selection always comes back.
			return new _Explorer();
		}
	}

	public class _Explorer
	{
		public Selection Selection { get; } = new Selection();
	}

	public class Selection : IEnumerable
	{
		private readonly List<object> items = new List<object>();

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	public class Attachment
	{
		internal byte[] Data;

		public string FileName { get; internal set; }

		public void SaveAsFile(string path)
		{
			File.WriteAllBytes(path, Data);
		}
	}

	public class MailItem
	{
		public string Subject { get; set; }
		public List<Attachment> Attachments { get; } = new List<Attachment>();

		public void SaveAs(string path, Enums.OlSaveAsType type)
		{
			// The save type is ignored. The file always gets plain text of the subject and the
			// attachment names, not the Outlook format asked for.
			File.WriteAllText(path, "Subject: " + Subject + "\r\n" + string.Join("\r\n", Attachments.Select(a => "Attachment: " + a.FileName)) + "\r\n");
		}

		public void Delete()
		{
			Attachments.Clear();
		}
	}

	public class ContactItem : lormeZo.Outlook9.Interop.ContactItem
	{
	}
}

namespace lormeZo.Outlook9.Interop
{
	public class ContactItem
	{
		public string LastNameAndFirstName { get; set; }
		public string CompanyName { get; set; }
		public string JobTitle { get; set; }
		public string MailingAddress { get; set; }
		public string Email1Address { get; set; }
		public string BusinessTelephoneNumber { get; set; }
		public string MobileTelephoneNumber { get; set; }
		public string BusinessHomePage { get; set; }

		public NetOffice.OutlookApi.MailItem ForwardAsVcard()
		{
			StringBuilder card = new StringBuilder("BEGIN:VCARD\r\nVERSION:2.1\r\n");
			card.AppendFormat("N:{0}\r\nFN:{0}\r\nORG:{1}\r\nTITLE:{2}\r\nADR;WORK:;;{3}\r\nEMAIL;INTERNET:{4}\r\nTEL;WORK:{5}\r\nTEL;CELL:{6}\r\nURL:{7}\r\nEND:VCARD\r\n",
				LastNameAndFirstName, CompanyName, JobTitle, MailingAddress, Email1Address, BusinessTelephoneNumber, MobileTelephoneNumber, BusinessHomePage);
			NetOffice.OutlookApi.MailItem mail = new NetOffice.OutlookApi.MailItem { Subject = LastNameAndFirstName };
			mail.Attachments.Add(new NetOffice.OutlookApi.Attachment { FileName = LastNameAndFirstName + ".vcf", Data = Encoding.UTF8.GetBytes(card.ToString()) });
			return mail;
		}
	}
}

