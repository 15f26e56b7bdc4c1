using System.Globalization;

namespace Lormezo
{
    /// <summary>
    /// A Wikipedia language: its culture name and the server that serves it.
    /// </summary>
    public class WikiLanguage
    {
        private string culture;
        private string domain;
        private string name;

        public WikiLanguage(string culture, string domain)
        {
            this.culture = culture;
            this.domain = domain;
            this.name = new CultureInfo(culture).DisplayName;
        }

        public string Culture
        {
            get { return culture; }
        }

        public string Domain
        {
            get { return domain; }
        }

        public override string ToString()
        {
            return name;
        }
    }
}
