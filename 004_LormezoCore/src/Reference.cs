using System;
using System.Collections;
using System.Drawing;

namespace Lormezo.Core
{
    /// <summary>
    /// Dates are nullable, so an absent date is null rather than DateTime.MinValue.
    /// </summary>
    [Serializable]
    public class Reference
    {
        
        public ReferenceType ReferenceType;
        /// <summary>
        /// Authors is not created by the constructor and stays null until assigned.
        /// </summary>
        public ArrayList Authors;
        public string Id;
        public string Tag;
        public string Year;
        public string Title;
        public string SecondaryTitle;
        public string PlacePublished;
        public string Publisher;
        public string Volume;
        public string NumbeOfVolumes;
        public string Number;
        public string Pages;
        public string Section;
        public string TertiaryTitle;
        public string Edition;
        public DateTime? Date;
        public string TypeOfWork;
        public string ShortTitle;
        public string AlternateTitle;
        public string ISBN_ISSN;
        public string ElectronicResource;
        public string OriginalPublication;
        public string ReprintEdition;
        public string ReviewedItem;
        public string AccessionNumber;
        public string CallNumber;
        public string Label;
        public string Keywords;
        public string Abstract;
        public string Notes;
        public string ResearchNotes;
        public string URL;
        public string PDFLink;
        public Image Image;
        public string Caption;
        public DateTime? AccessDate;
        public DateTime? LastModifiedDate;
        public string TranslatedAuthor;
        public string TranslatedTitle;
        public string Database;
        public string DatabaseProvider;

        public string Language;
        public string Custom1;
        public string Custom2;
        public string Custom3;
        public string Custom4;
        public string Custom5;
        public string Custom6;


        /// <summary>
        /// Every construction asks the ReferenceManager singleton for an id, passing 6. This
        /// includes XmlSerializer loads, which overwrite Id afterwards. The manager must be usable
        /// whenever a Reference is built.
        /// </summary>
        public Reference() {
            this.Id = ReferenceManager.GetInstance().GenerateId(6);
        }
    }
}
