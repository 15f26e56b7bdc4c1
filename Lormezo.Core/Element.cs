using System;
using System.Drawing;

namespace Lormezo.Core
{
    /// <summary>
    /// Base class for representing terms, attachments and images. Overrides ToString() to return the title.
    /// </summary>
    [Serializable]
    public class Element
    {

        /// <summary>
        /// The title of the element. This is a string representing the title of the element for display purposes.
        /// </summary>
        private string _title;

        /// <summary>
        /// The id of the element. This is a string representing the ID of the element.
        /// </summary>
        private string _id;

        /// <summary>
        /// The Color in which the element should be represented in string form.
        /// </summary>
        private string _markColorName;

        /// <summary>
        /// The color with which to mark the element. The Empty color is used to indicate no particular color.
        /// The default color is the Empty color.
        /// </summary>
        private Color _markColor = Color.Empty;

        /// <summary>
        /// Create an empty element instance.
        /// </summary>
        public Element()
        {
        }

        /// <summary>
        /// The title of the element. This is a string representing the title of the element for display purposes.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// The id of the element. This is a string representing the ID of the element.
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The Color in which the element should be represented in string form.
        /// </summary>
        public string MarkColor
        {
            // This is the color's name as text, not a Color. It is null unless set by a
            // constructor or this setter.
            get { return this._markColorName; }
            set { this._markColorName = value; }
        }

        /// <summary>
        /// Construct an element with the given title, id and mark color.
        /// </summary>
        public Element(string t, string i, string mc)
        {
            _title = t;
            _id = i;
            _markColorName = mc;
        }

        /// <summary>
        /// Stores the known-color name, e.g. Color.Red becomes "Red". ToKnownColor returns 0 for
        /// colors that are not known colors, so Color.FromArgb(1, 2, 3) is stored as "0".
        /// </summary>
        public Element(string t, string i, Color mc)
        {
            _title = t;
            _id = i;
            _markColorName = mc.ToKnownColor().ToString();
        }

        /// <summary>
        /// Duplicate the given element.
        /// </summary>
        public Element(Element o)
        {
            // o must not be null. Only the three strings are taken, and strings are immutable, so
            // sharing them matches copying them.
            _title = o.Title;
            _id = o.Id;
            _markColorName = o.MarkColor;
        }

        /// <summary>
        /// This method modifies the behavior of the Object base classes service method.
        /// This methods causes elements to printed by title, in the item.ToString() activity
        /// </summary>
        /// <returns>The title of the element</returns>
        public override string ToString()
        {
            // Returns null when no title was set.
            return _title;
        }

        /// <summary>
        /// This method creates a copy of an object
        /// </summary>
        /// <returns>The new copy of the object</returns>
        public object CreateDeepCopy()
        {
            // Always builds a plain Element. A subclass instance loses its type and any fields of
            // its own.
            return new Element(_title, _id, _markColorName);
        }
    }
}
