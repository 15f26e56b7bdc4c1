using System;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;

namespace Lormezo.Core {
    /// <summary>
    /// This is the Core/Domain object representing a term
    /// </summary>
    [Serializable, Obsolete]
    public class Term : ISerializable {
        public string Title;

        /// <summary>
        /// The ID of the term.
        /// </summary>
        public string Id;

        /// <summary>
        /// The filename of the file that this term originated from
        /// </summary>
        public string Filename;

        /// <summary>
        /// The definition of the term
        /// </summary>
        public string Description;

        /// <summary>
        /// The component of the term's definition that represents other sources
        /// </summary>
        public ArrayList Parents;

        /// <summary>
        /// The component of the term's definition that represents other sources that depend on this term
        /// </summary>
        public ArrayList Children;

        public ArrayList References;

        public ArrayList Attachments;

        public ArrayList Images;

        public Color MarkColor;

        public string Notes;

        /// <summary>
        /// The user id who created the term in the domain
        /// </summary>
        public string CreateUser;

        /// <summary>
        /// The date the term was created
        /// </summary>
        public DateTime CreateDate;

        /// <summary>
        /// The user id who modified the term in the domain
        /// </summary>
        public string ModifyUser;

        /// <summary>
        /// The date the term was modified
        /// </summary>
        public DateTime ModifyDate;

        /// <summary>
        /// Every list is created here so callers can Add without checking for null. MarkColor
        /// starts as the system ControlText color.
        /// </summary>
        public Term() {
            this.References = new ArrayList();
            this.Parents = new ArrayList();
            this.Children = new ArrayList();
            this.Attachments = new ArrayList();
            this.Images = new ArrayList();

            this.MarkColor = System.Drawing.SystemColors.ControlText;
        }


        // special Term constructor used for deserialization so that old lexica can 
        // be loaded without problem
        public Term(SerializationInfo info, StreamingContext context) {

            // Each value is read in its own try block. GetValue throws when a name is absent, so a
            // field missing from older stored terms leaves only that field at its default.
            try { this.Id = (string)info.GetValue("Id", typeof(string)); }
            catch (Exception) { }

            try { this.Title = (string)info.GetValue("Title", typeof(string)); }
            catch (Exception) { }

            /* Handle new Term implementation using parents */
            try {
                // Older terms stored a single "Parent" string, which is wrapped in a one-item
                // list. That fallback read is not caught, so stored data must hold either
                // "Parents" or "Parent".
                this.Parents = (ArrayList)info.GetValue("Parents", typeof(ArrayList));
            }
            catch (Exception) {
                // Resolve differences between old term design using "Parent" instead of "Parents"
                string parent = (string)info.GetValue("Parent", typeof(string));
                this.Parents = new ArrayList();
                this.Parents.Add(parent);
            }


            try { this.Filename = (string)info.GetValue("Filename", typeof(string)); }
            catch (Exception) { }
            // "Source" is the older name for the file name. It is read only when "Filename"
            // yielded null.
            if (this.Filename == null) {
                try { this.Filename = (string)info.GetValue("Source", typeof(string)); }
                catch (Exception) { }
            }
            
            try { this.Description = (string)info.GetValue("Description", typeof(string)); }
            catch (Exception) { }

            /* Handle new Term implementation using references */
            try {
                this.References = (ArrayList)info.GetValue("References", typeof(ArrayList));
            }
            catch (Exception){}
            // "Sources" is the older name for the reference list. It is tried only when
            // "References" was absent or null.
            if(References == null)
                try {
                    this.References = (ArrayList)info.GetValue("Sources", typeof(ArrayList));
                }
                catch (Exception) { }

            try { this.Children = (ArrayList)info.GetValue("Children", typeof(ArrayList)); }
            catch (Exception) { }

            try { this.CreateUser = (string)info.GetValue("CreateUser", typeof(string)); }
            catch (Exception) { }

            try { this.CreateDate = (DateTime)info.GetValue("CreateDate", typeof(DateTime)); }
            catch (Exception) { }

            try { this.ModifyUser = (string)info.GetValue("ModifyUser", typeof(string)); }
            catch (Exception) { }

            try { this.ModifyDate = (DateTime)info.GetValue("ModifyDate", typeof(DateTime)); }
            catch (Exception) { }

            try { this.MarkColor = (Color)info.GetValue("MarkColor", typeof(Color)); }
            catch (Exception) {
                this.MarkColor = System.Drawing.SystemColors.ControlText;
            }

            try { this.Notes = (string)info.GetValue("Notes", typeof(string)); }
            catch (Exception) { }

            // This constructor does not run the default one. A term stored without Children,
            // Attachments or Images ends up with null for that list, not an empty one.
            try { this.Attachments = (ArrayList)info.GetValue("Attachments", typeof(ArrayList)); }
            catch (Exception) { }

            try { this.Images = (ArrayList)info.GetValue("Images", typeof(ArrayList)); }
            catch (Exception) { }
        }

        /// <summary>
        /// Only the current names are written, so the older names are read but never saved back.
        /// Keys here must match the ones read in the deserialization constructor.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context) {

            info.AddValue("Id", this.Id);
            info.AddValue("Title", this.Title);
            info.AddValue("Description", this.Description);
            info.AddValue("CreateUser", this.CreateUser);
            info.AddValue("CreateDate", this.CreateDate);
            info.AddValue("ModifyUser", this.ModifyUser);
            info.AddValue("ModifyDate", this.ModifyDate);
            info.AddValue("Parents", this.Parents);
            info.AddValue("Filename", this.Filename);
            info.AddValue("References", this.References);
            info.AddValue("Children", this.Children);
            info.AddValue("MarkColor", this.MarkColor);
            info.AddValue("Notes", this.Notes);
            info.AddValue("Attachments", this.Attachments);
            info.AddValue("Images", this.Images);

        }

    }
}
