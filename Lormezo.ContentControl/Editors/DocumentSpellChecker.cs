using TXSpell;

namespace Lormezo.ContentControl.Editors
{
    /// <summary>
    /// The one spell checker that all document editors share. Its dictionaries load on the first
    /// read of SpellChecker.
    /// </summary>
    public class DocumentSpellChecker
    {
        private static DocumentSpellChecker current;
        private TXSpellChecker spellChecker;

        public static DocumentSpellChecker Current
        {
            get
            {
                if (current == null)
                {
                    current = new DocumentSpellChecker();
                }
                return current;
            }
        }

        public TXSpellChecker SpellChecker
        {
            get
            {
                if (spellChecker == null)
                {
                    spellChecker = new TXSpellChecker();
                }
                return spellChecker;
            }
        }

        public bool IsInitializedWithControl { get; set; }
    }
}
