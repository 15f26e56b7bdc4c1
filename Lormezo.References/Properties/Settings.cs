using System.Configuration;

namespace Lormezo.References.Properties
{
    /// <summary>
    /// The settings of the references part, read from the program's configuration file (applicationSettings).
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The address of the book service asked by ISBN; {0} is the ISBN.
        /// </summary>
        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://openlibrary.org/api/books?bibkeys=ISBN:{0}&format=json&jscmd=data")]
        public string IsbnUrl
        {
            get { return (string)this["IsbnUrl"]; }
        }
    }
}
