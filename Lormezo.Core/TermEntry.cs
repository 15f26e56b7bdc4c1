using System;

namespace Lormezo.Core
{
    /// <summary>
    /// This class represents an entry of the alphabetical list (id+title)
    /// </summary>
    [Serializable()]
    public class TermEntry
    {
        public TermEntry() { }

        public TermEntry(string id, string title)
        {
            this.Id = id;
            this.Title = title;
        }

		/// <summary>
		/// Stamps ModifyDate with the local current time. The four-argument overload overwrites it,
		/// so passing null there leaves it null.
		/// </summary>
		public TermEntry(string id, string title, string color) : this (id,title)
		{
			this.MarkColor = color;
			this.ModifyDate = DateTime.Now;
		}

		public TermEntry(string id, string title, string color, DateTime? modifyDate) : this(id, title, color)
		{
			this.ModifyDate = modifyDate;
		}

		/// <summary>
		/// A new entry: created and last modified at date by user.
		/// </summary>
		public TermEntry(string id, string title, string color, DateTime? date, string user) : this(id, title, color, date)
		{
			this.CreateDate = date;
			this.CreateUser = this.ModifyUser = user;
		}

		public TermEntry(string id, string title, string color, DateTime? createDate, string createUser, DateTime? modifyDate, string modifyUser) : this(id, title, color, modifyDate)
		{
			this.CreateDate = createDate;
			this.CreateUser = createUser;
			this.ModifyUser = modifyUser;
		}

		/// <summary>
		/// The project model keeps a hex color where the domain model keeps a color name.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string Color
		{
			get { return MarkColor; }
			set { MarkColor = value; }
		}

		public static explicit operator lormeZo.Service.Contracts.Data.ArticleEntry(TermEntry entry)
		{
			return entry.ToArticleEntry();
		}

		public lormeZo.Service.Contracts.Data.ArticleEntry ToArticleEntry()
		{
			return new lormeZo.Service.Contracts.Data.ArticleEntry { Id = Id, Title = Title, HexColor = MarkColor, CreateDate = CreateDate, ModifyDate = ModifyDate, CreateUser = CreateUser, ModifyUser = ModifyUser };
		}

        public string Id;
        public string Title;
        /// <summary>
        /// OptionalField lets data saved without these fields deserialize; a missing field stays
        /// null.
        /// </summary>
        [System.Runtime.Serialization.OptionalField]
        public string MarkColor; // optional since database version 3
		[System.Runtime.Serialization.OptionalField]
		public DateTime? ModifyDate = null; // optional since database version 3
		[System.Runtime.Serialization.OptionalField]
		public DateTime? CreateDate;
		[System.Runtime.Serialization.OptionalField]
		public string CreateUser;
		[System.Runtime.Serialization.OptionalField]
		public string ModifyUser;
    }
}
