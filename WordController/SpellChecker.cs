/*
 * Uses Word through late-bound COM to find misspelled words in a text, to test single words and to
 * list suggestions. GetInstance hands out one shared SpellChecker, created on the first call. The
 * constructor starts Word and adds a blank scratch document, and both are kept in static fields
 * shared by every instance. CheckSpelling overwrites that document's whole text and reads its
 * spelling errors. CheckWordSpelling and Suggest query the Word application directly and leave the
 * document alone.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace WordController
{
    public class SpellChecker
    {
        /// <summary>
        /// Shared instance, created on the first GetInstance call and returned by every later one.
        /// </summary>
        private static SpellChecker myInstance;
        /// <summary>
        /// Word application and the scratch document whose content CheckSpelling overwrites; both
        /// are static, so another call to the public constructor replaces them for every instance.
        /// </summary>
        private static object objWord;
        private static object objDoc;

        public static SpellChecker GetInstance()
        {
            if ((myInstance == null))
            {
                myInstance = new SpellChecker();
            }

            return myInstance;
        }

        /// <summary>
        /// Must run before any checking method, since all three dereference the Word objects it
        /// stores.
        /// </summary>
        public SpellChecker() : base()
        {
            objWord = RuntimeHelpers.GetObjectValue(Interaction.CreateObject("Word.Application", ""));
            objDoc = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objWord, null, "Documents", new object[0], null, null, null)), null, "Add", new object[0], null, null, null));
        }

        /// <summary>
        /// Loads text into the scratch document and returns each distinct misspelled word once, in
        /// the order Word enumerates them. For example, "teh cat teh dgo" gives ["teh", "dgo"].
        /// Text with no errors, including an empty string, gives an empty list rather than null.
        /// </summary>
        public ArrayList CheckSpelling(string text)
        {
            object objErrors;
            ArrayList arrReturn = new ArrayList();
           
            // Deleting the whole range first means errors from an earlier call cannot carry over
            // into this result.
            NewLateBinding.LateCall(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objDoc, null, "Range", new object[0], null, null, null)), null, "Delete", new object[0], null, null, null, true);
            NewLateBinding.LateSetComplex(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objDoc, null, "Range", new object[0], null, null, null)), null, "Text", new object[] {text}, null, null, false, true);
            objErrors = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objDoc, null, "SpellingErrors", new object[0], null, null, null));

            // Count is compared as an object because the late-bound value's type is known only at
            // run time.
            if (Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(objErrors), null, "Count", new object[0], null, null, null), 0, false))
            {
                object oErr;
                IEnumerator en = null;
                var objListErrs = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objDoc, null, "SpellingErrors", new object[0], null, null, null));

                if (Conversions.ToBoolean(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(objListErrs), null, "Count", new object[0], null, null, null)))
                {
                    try
                    {
                        en = ((IEnumerable)RuntimeHelpers.GetObjectValue(objListErrs)).GetEnumerator();

                        while (en.MoveNext())
                        {
                            oErr = RuntimeHelpers.GetObjectValue(en.Current);

                            // ArrayList.Contains uses string equality, so duplicates are dropped
                            // case-sensitively: "Teh" and "teh" both appear.
                            if (!arrReturn.Contains(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(oErr, null, "Text", new object[0], null, null, null))))
                            {
                                arrReturn.Add(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(oErr, null, "Text", new object[0], null, null, null)));
                            }

                            // Processes pending Windows messages between errors, so a form on this
                            // thread keeps repainting during long checks.
                            Application.DoEvents();
                        }
                    }
                    finally
                    {
                        // Releases the COM enumerator if it supports IDisposable, even when
                        // reading an error throws.
                        if (en is IDisposable)
                        {
                            (en as IDisposable).Dispose();
                        }
                    }
                }


            }

            return arrReturn;
        }

        /// <summary>
        /// Asks the Word application, not the scratch document, whether one word is spelled
        /// correctly. Missing.Value leaves the second parameter at Word's default, and false is
        /// passed as the third.
        /// </summary>
        public bool CheckWordSpelling(string word)
        {
            bool functionReturnValue = false;

            if (Conversions.ToBoolean(NewLateBinding.LateGet(objWord, null, "CheckSpelling", new object[] {word, Missing.Value, false}, null, null, null)))
            {
                functionReturnValue = true;
            }
            else
            {
                functionReturnValue = false;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Returns null when Word accepts the word, an empty list when the word is misspelled but
        /// Word offers nothing, and otherwise the suggestion texts; callers must check for null
        /// before using the result.
        /// </summary>
        public ArrayList Suggest(string word)
        {
            ArrayList functionReturnValue;
            ArrayList arrReturn = new ArrayList();

            if (Conversions.ToBoolean(NewLateBinding.LateGet(objWord, null, "CheckSpelling", new object[] {word}, null, null, null)))
            {
                functionReturnValue = null;
            }
            else
            {
                object sugEnum;
                object oSug;
                IEnumerator en = null;
                sugEnum = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objWord, null, "GetSpellingSuggestions", new object[] {word}, null, null, null));

                try
                {
                    en = ((IEnumerable)RuntimeHelpers.GetObjectValue(sugEnum)).GetEnumerator();

                    while (en.MoveNext())
                    {
                        oSug = RuntimeHelpers.GetObjectValue(en.Current);
                        // Each suggestion object's Name property holds the suggested spelling,
                        // converted to a string before it is stored.
                        arrReturn.Add(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(oSug, null, "Name", new object[0], null, null, null)).ToString());
                    }
                }
                finally
                {
                    if (en is IDisposable)
                    {
                        (en as IDisposable).Dispose();
                    }
                }

                functionReturnValue = arrReturn;
            }

            return functionReturnValue;
        }
    }
}
