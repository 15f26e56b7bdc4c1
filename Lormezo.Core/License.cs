using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Reflection;
using System.Xml;

namespace Lormezo.Core
{
    /// <summary>
    /// Summary description for License.
    /// </summary>
    public class License
    {
        // anonmyous user representing default database edit rights
        public static readonly string ANONYMOUS_USER = "ANONYMOUS";
        //demo user 
        public static readonly string DEMO_USER = "DEMO";

        private static readonly string LICENCES_NODE = "licence";
        private static readonly string USER_NODE = "userid";
        private static readonly string VALIDFROM_NODE = "validfrom";
        private static readonly string VALIDUNTIL_NODE = "validuntil";
        private static readonly string EDITOR_NODE = "editor";
        private static readonly string REALNAME_NODE = "realname";
        private static readonly string UPDATEURL_NODE = "updateurl";
        private static readonly string OPTIONS_NODE = "options";
        private static readonly string INFO_NODE = "auxinfo";
        private static readonly string FEATURES_NODE = "features";

        public string UserID;
        public DateTime ValidFrom;
        public DateTime ValidUntil;
        public string Editor;
        public string RealName;
        public string UpdateURL;
        public string Options;
        public string AuxInfo;
        public UInt64 Features;//bit-wise set features

        private bool isValid;
        private string filename;
        private string publickeyfilename;


        public License()
        {
        }

        /// <summary>
        /// initialize a license since an xml licence configuration and public key file are passed to it
        /// Additionally, the xml file is validated with the key. If the signature is valid,
        /// the licence isValid flag is set to "true" indicating
        /// that the feature may be protected by this license.
        /// </summary>
        /// <param name="xmlfile"></param>
        /// <param name="publickeyfile"></param>
		public License(String xmlfile, String publickeyfile)
		{
            // If the file is missing or not validly signed, every field keeps its default. isValid
            // stays false, and ValidUntil is DateTime.MinValue, so HasExpired is true.
            XmlElement signedLicence = LoadSignedLicence(xmlfile);
            bool isValidated = (signedLicence != null);
            if (isValidated == true)
            {
                //set valid
                this.isValid = true;
                this.filename = xmlfile;
                this.publickeyfilename = publickeyfile;

                //read fields
                XmlNodeList list = null;
                // Dates are read as de-DE. GenerateXML writes them with ToLongDateString in the
                // current culture, so a licence must be generated under a culture whose long date
                // de-DE can parse; otherwise Parse throws out of this constructor.
                IFormatProvider format = new System.Globalization.CultureInfo("de-DE", true);
                //read fields
                list = signedLicence.GetElementsByTagName(USER_NODE);
                if ((list != null) && (list.Count > 0))
                    this.UserID = list.Item(0).InnerText;

				list = signedLicence.GetElementsByTagName(VALIDFROM_NODE);
				if ((list != null) && (list.Count > 0))
                    this.ValidFrom = DateTime.Parse(list.Item(0).InnerText, format);
				
				list = signedLicence.GetElementsByTagName(VALIDUNTIL_NODE);
				if ((list != null) && (list.Count > 0))
                    this.ValidUntil = DateTime.Parse(list.Item(0).InnerText, format);

				list = signedLicence.GetElementsByTagName(EDITOR_NODE);
				if ((list != null) && (list.Count > 0))
					this.Editor = list.Item(0).InnerText;
				
				list = signedLicence.GetElementsByTagName(REALNAME_NODE);
				if ((list != null) && (list.Count > 0))
					this.RealName = list.Item(0).InnerText;

				list = signedLicence.GetElementsByTagName(OPTIONS_NODE);
				if ((list != null) && (list.Count > 0))
					this.Options = list.Item(0).InnerText;

				list = signedLicence.GetElementsByTagName(UPDATEURL_NODE);
				if ((list != null) && (list.Count > 0))
					this.UpdateURL = list.Item(0).InnerText;

				list = signedLicence.GetElementsByTagName(INFO_NODE);
				if ((list != null) && (list.Count > 0))
					this.AuxInfo = list.Item(0).InnerText;

				list = signedLicence.GetElementsByTagName(FEATURES_NODE);
				// Throws on text that is not a non-negative decimal number that fits 64 bits.
				if ((list != null) && (list.Count > 0))
					this.Features = Convert.ToUInt64(list.Item(0).InnerText);
            }
		}

        /// <summary>
        /// validates the licence xml file with the embedded public key
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="publickey"></param>
        /// <returns></returns>
        public static bool ValidateXML( String filename, String publickey)
        {
            return LoadSignedLicence(filename) != null;
        }

        /// <summary>
        /// validates the licence xml file with the embedded public key and returns
        /// the signed licence object, or null if the file is not validly signed
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private static XmlElement LoadSignedLicence(String filename)
        {
			// Returns null on any failure: a missing file, no Signature element, a bad signature,
			// or no reference to "#licence".
			try
			{
				if(File.Exists(filename) == false) return null;

                // The verifying key always comes from this embedded resource.
                Stream publicKeyStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Lormezo.Core.public.xml");
                XmlDocument doc = new XmlDocument();
                doc.Load(publicKeyStream);
                string publicKeyString = doc.InnerXml;

				// Create a new signed XML class
				SignedXml signedXml = new SignedXml();

                // generate DSA crypto keys from publickey
                DSA dsaKey = System.Security.Cryptography.DSA.Create();

                dsaKey.FromXmlString(publicKeyString);

                XmlDocument dom = new XmlDocument();
                // No resolver, so loading fetches no external DTDs or entities. Whitespace is
                // preserved because the signature covers the exact text, and reformatting would
                // invalidate it.
                dom.XmlResolver = null;
                dom.PreserveWhitespace = true;
                dom.Load(filename);

                XmlNodeList list = dom.GetElementsByTagName("Signature");

                // Load the signature node.
                signedXml.LoadXml((XmlElement)list[0]);

                // Check the signature and return the signed licence object.
                if (!signedXml.CheckSignature(dsaKey)) return null;
                // The signature must reference "#licence". GetIdElement returns the Object wrapper
                // with that Id, and the licence fields are its descendants.
                foreach (System.Security.Cryptography.Xml.Reference reference in signedXml.SignedInfo.References)
                {
                    if (reference.Uri == "#" + LICENCES_NODE)
                        return signedXml.GetIdElement(dom, LICENCES_NODE);
                }
            }
			catch(Exception)
			{
			}
			return null;
			
		}

        /// <summary>
        /// Generates an XML signature over the given data and into the given outfile
        /// </summary>
        /// <param name="outfile"></param>
		public void SignXML(string outfile, System.IO.Stream keyPairStream)
		{
            XmlDocument keyPairDoc = new XmlDocument();
            keyPairDoc.Load(keyPairStream);
            string keyPair = keyPairDoc.InnerXml;

            SignedXml signedXml = new SignedXml();

            // generate DSA crypto keys from the key pair
            DSA dsaKey = System.Security.Cryptography.DSA.Create();

            dsaKey.FromXmlString(keyPair);

            // Set the key for signing
            signedXml.SigningKey = dsaKey;

			XmlDocument doc = GenerateXML();

			DataObject dataObject = new DataObject();
			
			dataObject.Data = doc.ChildNodes;
			// This Id, the reference Uri and the lookup in LoadSignedLicence must all use
			// LICENCES_NODE, or verification finds no licence.
			dataObject.Id = LICENCES_NODE;

			signedXml.AddObject(dataObject);
		    
			System.Security.Cryptography.Xml.Reference reference = new System.Security.Cryptography.Xml.Reference();
			reference.Uri = "#" + LICENCES_NODE;
			signedXml.AddReference(reference);
		    
			// compute the signature
			signedXml.ComputeSignature();

            // Get the signature element.
            XmlElement signatureElement = signedXml.GetXml();

			// create a new XmlDocument for saving reference to license xml and
			// signature xml into file
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(signatureElement.OuterXml);

			// Saving without indentation keeps the signed content exactly as signed; indented
			// output would add whitespace inside the Object and break the signature.
			xmlDoc.PreserveWhitespace = true;
			xmlDoc.Save(outfile);
			
		}

        /// <summary>
        /// Generate the XML license file and return a document implementation
        /// having all objects of this license instance set in.
        /// </summary>
        /// <returns></returns>
		public XmlDocument GenerateXML()
		{
			// String fields that are null are omitted. Both dates and Features are always written,
			// Features as a decimal number.
			XmlDocument doc = new XmlDocument();

			XmlElement licences = doc.CreateElement(LICENCES_NODE);
			
			doc.AppendChild(licences);
			
			XmlNode ndoc = doc.DocumentElement;
			XmlElement ele = null;


			if(this.UserID != null)
			{
				ele = doc.CreateElement(USER_NODE);					
				ele.InnerText = this.UserID;
				ndoc.AppendChild( ele );
			}
			
			ele = doc.CreateElement(VALIDFROM_NODE);					
			// Writes the date only, with no time of day, in the current culture's long format.
			ele.InnerText = this.ValidFrom.ToLongDateString();
			ndoc.AppendChild( ele );

			ele = doc.CreateElement(VALIDUNTIL_NODE);					
			ele.InnerText = this.ValidUntil.ToLongDateString();
			ndoc.AppendChild( ele );

			if(this.Editor != null)
			{
				ele = doc.CreateElement(EDITOR_NODE);					
				ele.InnerText = this.Editor;					
				ndoc.AppendChild( ele );
			}

			if(this.RealName != null)
			{
				ele = doc.CreateElement(REALNAME_NODE);					
				ele.InnerText = this.RealName;					
				ndoc.AppendChild( ele );
			}

			if(this.UpdateURL != null)
			{
				ele = doc.CreateElement(UPDATEURL_NODE);					
				ele.InnerText = this.UpdateURL;					
				ndoc.AppendChild( ele );
			}

			if(this.Options != null)
			{
				ele = doc.CreateElement(OPTIONS_NODE);					
				ele.InnerText = this.Options;					
				ndoc.AppendChild( ele );
			}

			if(this.AuxInfo != null)
			{
				ele = doc.CreateElement(INFO_NODE);					
				ele.InnerText = this.AuxInfo;					
				ndoc.AppendChild( ele );
			}

			ele = doc.CreateElement(FEATURES_NODE);					
			ele.InnerText = this.Features.ToString();					
			ndoc.AppendChild( ele );

			return doc;
		}

        #region access flags

        /// <summary>
        /// True only when the constructor verified the signature; the parameterless constructor
        /// leaves it false.
        /// </summary>
        public bool IsValid
        {
            get { return isValid; }
        }

        /// <summary>
        /// Days truncates toward zero, so the licence reports expired only once a full day has
        /// passed since ValidUntil. Example: 23 hours past gives Days 0 (not expired), 24 hours
        /// past gives -1. ValidFrom is not checked here.
        /// </summary>
        public bool HasExpired
        {
            get
            {
                DateTime expd = this.ValidUntil;
                DateTime curd = System.DateTime.Now; ;

                TimeSpan dif = expd.Subtract(curd);
                return (dif.Days < 0);
            }
        }

        public String Filename { get { return filename; } }
        public String PublicKeyFilename { get { return publickeyfilename; } }
        #endregion

        /// <summary>
        /// Sets by the given value the specified feature flag to ON.
        /// </summary>
        /// <param name="feature"></param>
		public void SetFeatureOn( LicenseFeatures feature )
		{
			// Each LicenseFeatures value is treated as a bit mask OR-ed into Features.
			this.Features |= (UInt64)feature;
		}

        /// <summary>
        /// Sets by the gviven value the specified feature flag to OFF.
        /// </summary>
        /// <param name="feature"></param>
		public void SetFeatureOff( LicenseFeatures feature )
		{
			// Clears every bit of the given mask and leaves the other bits unchanged.
			this.Features &= ~((UInt64)feature);
		}

        /// <summary>
        /// Returns true if the specified feature flag is set ON otherwise false.
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
		public bool IsFeatureOn( LicenseFeatures feature )
		{
			// True if any bit of the mask is set. Example: Features 5 (binary 101) with feature 4
			// gives true; with feature 2 it gives false.
			return ((this.Features & (UInt64)feature) != 0 ? true : false);
		}
    }
}
