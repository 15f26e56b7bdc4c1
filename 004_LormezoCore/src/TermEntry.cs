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
    }
}
