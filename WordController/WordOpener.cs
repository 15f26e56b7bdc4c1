/*
 * Makes a saved copy of a Word document with its linked pictures embedded, driving a Word instance
 * it creates through late-bound COM, and reports whether Word is registered. OpenWordWithFile
 * opens the source, saves it under the target name and then walks its fields. For each picture
 * link it first tries the decoded path as given and, failing that, the path joined to the target
 * file's folder, adding an embedded picture at the old size. FileExists gates both attempts, and
 * any failure inside an attempt is swallowed so the remaining fields are still processed.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Web;

namespace WordController
{
    public partial class WordOpener
    {
        public WordOpener() : base()
        {
        }

        /// <summary>
        /// Opens filename in hidden Word, saves it as targetfile, then replaces every linked
        /// picture with an embedded copy at its old size. Saves, closes and quits Word. Word
        /// is quit even when an exception occurs.
        /// </summary>
        public static void OpenWordWithFile(string filename, string targetfile)
        {
            string appDir;
            object doc, field;
            int picH;
            string picRef;
            int picW;
            object inlineShape;
            object relativeInlineShape;

            // Created outside the try so the finally can always call Quit on it; if creation
            // itself fails, the exception leaves before there is anything to quit.
            var oWA = RuntimeHelpers.GetObjectValue(Interaction.CreateObject("Word.Application", ""));
            try
            {
            // Keeps the instance hidden, so no Word window appears while the document is
            // processed.
            NewLateBinding.LateSet(RuntimeHelpers.GetObjectValue(oWA), null, "Visible", new object[] {false}, null, null);
            var documents = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(oWA), null, "Documents", new object[0], null, null, null));
            doc = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(documents), null, "Open", new object[] {filename}, null, null, null));
            // Saving under targetfile before any edits leaves the source file unchanged, since the
            // later Save writes to the target. The 0 is passed as the file-format argument.
            NewLateBinding.LateCall(RuntimeHelpers.GetObjectValue(doc), null, "SaveAs", new object[] {targetfile, 0}, null, null, null, true);
            // After SaveAs, FullName is the target path, so relative picture links are resolved
            // against the target's folder, not the source's.
            appDir = Conversions.ToString(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(doc), null, "FullName", new object[0], null, null, null));
            // Keeps everything up to and including the last backslash, so "C:\out\report.doc"
            // gives "C:\out\". With no backslash, InStrRev returns 0 and appDir becomes empty.
            appDir = Strings.Left(appDir, Strings.InStrRev(appDir, @"\", -1, CompareMethod.Binary));
            var fields = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(doc), null, "Fields", new object[0], null, null, null));

            IEnumerator en = null;

            try
            {
                en = ((IEnumerable)RuntimeHelpers.GetObjectValue(fields)).GetEnumerator();

                while (en.MoveNext())
                {
                    field = RuntimeHelpers.GetObjectValue(en.Current);

                    // Only fields of type 67 are handled, and the code reads LinkFormat and
                    // InlineShape from them; all other fields are left as they are.
                    if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(field), null, "Type", new object[0], null, null, null), 67, false))
                    {
                        picRef = Conversions.ToString(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(field), null, "LinkFormat", new object[0], null, null, null)), null, "SourceFullName", new object[0], null, null, null));
                        // Link paths may be URL-encoded, so "%20" becomes a space. UrlDecode also
                        // turns "+" into a space.
                        picRef = HttpUtility.UrlDecode(picRef);
                        // Width and height are read before any change and rounded by
                        // Conversions.ToInteger, so 120.6 becomes 121. The new picture therefore
                        // matches the old size to the nearest whole unit.
                        picW = Conversions.ToInteger(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(field), null, "InlineShape", new object[0], null, null, null)), null, "Width", new object[0], null, null, null));
                        picH = Conversions.ToInteger(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(field), null, "InlineShape", new object[0], null, null, null)), null, "Height", new object[0], null, null, null));
                        // Selecting the field makes the Selection.InlineShapes.AddPicture calls
                        // below place the picture at the field's position.
                        NewLateBinding.LateCall(RuntimeHelpers.GetObjectValue(field), null, "Select", new object[0], null, null, null, true);

                        if (FileExists(picRef))
                        {
                            try
                            {
                                inlineShape = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(oWA), null, "Selection", new object[0], null, null, null)), null, "InlineShapes", new object[0], null, null, null));
                                // LinkToFile false with SaveWithDocument true stores the image
                                // inside the document instead of referencing the file.
                                inlineShape = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(inlineShape), null, "AddPicture", new object[] {picRef, false, true}, new string[] {"filename", "LinkToFile", "SaveWithDocument"}, null, null));
                                NewLateBinding.LateSet(RuntimeHelpers.GetObjectValue(inlineShape), null, "Width", new object[] {picW}, null, null);
                                NewLateBinding.LateSet(RuntimeHelpers.GetObjectValue(inlineShape), null, "Height", new object[] {picH}, null, null);
                                // Success skips the relative-path attempt; a failure goes to the
                                // catch below and then on to that attempt.
                                continue;
                            }
                            catch (Exception exc1)
                            {
                                // The error is recorded and cleared at once, so a bad picture does
                                // not stop the loop.
                                ProjectData.SetProjectError(exc1);
                                ProjectData.ClearProjectError();
                            }
                        }

                        // Turns doubled backslashes into single ones before joining, so
                        // "img\\a.png" with appDir "C:\out\" gives "C:\out\img\a.png".
                        picRef = Strings.Replace(picRef, @"\\", @"\", 1, -1, CompareMethod.Binary);
                        picRef = appDir + picRef;

                        // When neither path exists, the field is left untouched and no error is
                        // raised.
                        if (FileExists(picRef))
                        {
                            try
                            {
                                relativeInlineShape = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(oWA), null, "Selection", new object[0], null, null, null)), null, "InlineShapes", new object[0], null, null, null));
                                relativeInlineShape = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(relativeInlineShape), null, "AddPicture", new object[] {picRef, false, true}, new string[] {"filename", "LinkToFile", "SaveWithDocument"}, null, null));
                                NewLateBinding.LateSet(RuntimeHelpers.GetObjectValue(relativeInlineShape), null, "Width", new object[] {picW}, null, null);
                                NewLateBinding.LateSet(RuntimeHelpers.GetObjectValue(relativeInlineShape), null, "Height", new object[] {picH}, null, null);
                            }
                            catch (Exception exc2x)
                            {
                                ProjectData.SetProjectError(exc2x);
                                ProjectData.ClearProjectError();
                            }
                        }


                    }
                }
            }
            finally
            {
                // Releases the field enumerator even if enumeration throws, before the document is
                // saved.
                if (en is IDisposable)
                {
                    (en as IDisposable).Dispose();
                }
            }

            // Save writes the embedded pictures into the target file; Close is then given false,
            // so nothing is saved again and Word does not prompt.
            NewLateBinding.LateCall(RuntimeHelpers.GetObjectValue(doc), null, "Save", new object[0], null, null, null, true);
            NewLateBinding.LateCall(RuntimeHelpers.GetObjectValue(doc), null, "Close", new object[] {false}, null, null, null, true);
            }
            finally
            {
                // Runs on success and on any exception, so Word is asked to exit in both cases; an
                // exception still propagates to the caller.
                NewLateBinding.LateCall(RuntimeHelpers.GetObjectValue(oWA), null, "Quit", new object[0], null, null, null, true);
            }
            doc = null;
            oWA = null;
        }



        /// <summary>
        /// Wraps File.Exists, which returns false rather than throwing for null, empty or invalid
        /// paths and for missing files.
        /// </summary>
        private static bool FileExists(string path)
        {
            return System.IO.File.Exists(path);
        }

        /// <summary>
        /// Word counts as installed when HKEY_CLASSES_ROOT has a Word.Application key; any
        /// exception while looking up or closing the key makes the result false.
        /// </summary>
        public static bool IsWordInstalled()
        {
            bool functionReturnValue;

            try
            {
                RegistryKey oMS = Registry.ClassesRoot;
                RegistryKey oWd = oMS.OpenSubKey("Word.Application");
                if ((oWd == null))
                {
                    functionReturnValue = false;
                }
                else
                {
                    functionReturnValue = true;
                }

                oWd.Close();
            }
            catch (Exception exc)
            {
                ProjectData.SetProjectError(exc);
                functionReturnValue = false;
                ProjectData.ClearProjectError();
            }

            return functionReturnValue;
        }
    }
}
