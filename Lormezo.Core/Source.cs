using System;

namespace Lormezo.Core
{
    /// <summary>
    /// Plain bibliographic record. The constructor assigns nothing, so every string property is
    /// null and Date is DateTime.MinValue until set.
    /// </summary>
    public class Source
    {
        private string id;

        private SourceType type;

        private string authors;

        private string title;

        private string subtitle;

        private string volume;

        private string city;

        private string edition;

        private string publisher;

        private string year;

        private string page;

        private string url;

        /// <summary>
        /// DateTime cannot be null, so an unset date reads as DateTime.MinValue. Compare against
        /// that value to detect a missing date.
        /// </summary>
        private DateTime date;

        private string isbn;

        public Source()
        {


        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public SourceType Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Authors
        {
            get { return authors; }
            set { authors = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string Subtitle
        {
            get { return subtitle; }
            set { subtitle = value; }
        }

        public string Volume
        {
            get { return volume; }
            set { volume = value; }
        }

        public string City
        {
            get { return city; }
            set { city = value; }
        }

        public string Edition
        {
            get { return edition; }
            set { edition = value; }
        }

        public string Publisher
        {
            get { return publisher; }
            set { publisher = value; }
        }

        /// <summary>
        /// Year is kept as text and may hold anything. Parse it before doing arithmetic with it.
        /// </summary>
        public string Year
        {
            get { return year; }
            set { year = value; }
        }

        public string Page
        {
            get { return page; }
            set { page = value; }
        }

        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        public string Isbn
        {
            get { return isbn; }
            set { isbn = value; }
        }


    }

}
