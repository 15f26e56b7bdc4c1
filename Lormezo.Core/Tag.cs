using System;

namespace Lormezo.Core
{
    /// <summary>
    /// A tag with a usage count of the items that carry it.
    /// </summary>
    [Serializable]
    public class Tag
    {
        #region Properties

        private string title;

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        private int count;

        /// <summary>
        /// Gets or sets the count.
        /// </summary>
        /// <value>The count.</value>
        public int Count
        {
            get { return count; }
            set { count = value; }
        }
        #endregion
        #region Constructor (2)

        /// <summary>
        /// Initializes a new instance of the Tag class.
        /// </summary>
        public Tag() { }

        /// <summary>
        /// Initializes a new instance of the Tag class.
        /// </summary>
        /// <param name="title">The title.</param>
        public Tag(string title)
        {
            this.title = title;
            this.count = 1;
        }

        #endregion

        #region Other Methods
        public void IncreaseCount()
        {
            count++;
        }

        /// <summary>
        /// No lower bound; decrementing past zero makes Count negative.
        /// </summary>
        public void DecreaseCount()
        {
            count--;
        }
        #endregion
    }
}
