/*
 * Opens DOCX files as Open Packaging Convention packages to pull out the body text and to list or
 * copy the images the main document part references. Every public method first finds the main
 * document part through the package's officeDocument relationship. Text extraction then walks the
 * body XML recursively, while the image methods follow that part's image relationships. Public
 * methods log exceptions instead of throwing, so callers get null, an empty list or a partial list
 * on failure.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Packaging;
using System.Text;
using System.Xml;

using Lormezo.Utilities;
using log4net;

namespace Lormezo.Core.Search
{
    /// <summary>
    /// DocxPackage provides plain text and image extraction services for the DOCX format.
    /// </summary>
    public static class DocxPackage
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(DocxPackage));
        /// <summary>
        /// Target size handed to ImageTools.GetThumbnailImage for each thumbnail that CopyImages
        /// writes.
        /// </summary>
        private static readonly int ImagePreviewWidth = 48;
        private static readonly int ImagePreviewHeight = 48;
        /// <summary>
        /// An image is copied only when both sides are strictly greater than these, so a 48x48
        /// image is skipped while a 49x49 one is kept.
        /// </summary>
        private static readonly int MinimumImageWidth = 48;
        private static readonly int MinimumImageHeight = 48;

        /// <summary>
        /// Bound to the prefix w in ReadDocumentXml so that BodyXPath can address the
        /// WordprocessingML document and body elements.
        /// </summary>
        private static string WordprocessingMlNamespace = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        private static string BodyXPath = "/w:document/w:body";

        /// <summary>
        /// Returns the body text, or null when the file is missing, has no main document part or
        /// any step throws. An empty string means the body element was absent.
        /// </summary>
        public static string GetPlainText(string filename)
        {
            if (File.Exists(filename))
            {
                try
                {
                    // FileShare.ReadWrite lets the file be read while another process still has it
                    // open for writing.
                    using (Stream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (Package package = Package.Open(stream, FileMode.Open, FileAccess.Read))
                    {
                        PackagePart documentXmlPart = GetDocumentXmlPart(package);
                        if (documentXmlPart != null)
                        {
                            return ReadDocumentXml(documentXmlPart);
                        }
                    }
                }
                catch (Exception ex)
                {
                    log.Error("Exception in GetPlainText for " + filename, ex);
                }
            }
            return null;
        }

        private static string ReadDocumentXml(PackagePart part)
        {
            StringBuilder sb = new StringBuilder();

            Stream stream = part.GetStream(FileMode.Open, FileAccess.Read);

            XmlDocument document = new XmlDocument();
            // Whitespace in the loaded XML is kept as written, so spacing inside text runs reaches
            // ReadNode instead of being dropped on load.
            document.PreserveWhitespace = true;
            document.Load(stream);
            stream.Close();

            XmlNamespaceManager namespaceManager = new XmlNamespaceManager(document.NameTable);
            namespaceManager.AddNamespace("w", WordprocessingMlNamespace);

            XmlNode bodyNode = document.DocumentElement.SelectSingleNode(BodyXPath, namespaceManager);
            if (bodyNode == null)
            {
                return string.Empty;
            }
            sb.Append(ReadNode(bodyNode));
            return sb.ToString();
        }

        /// <summary>
        /// Recursively concatenates the text under an element, matching children by local name
        /// only. Non-element children are skipped, and a null or non-element node yields an empty
        /// string. Any unlisted element, such as a run or a table cell, is searched through for
        /// these cases.
        /// </summary>
        private static string ReadNode(XmlNode node)
        {
            if (node == null || node.NodeType != XmlNodeType.Element)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();
            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.NodeType == XmlNodeType.Element)
                {
                    switch (childNode.LocalName)
                    {
                        // Text node
                        case "t":
                            // Trailing whitespace is cut, and one space is added back only when
                            // xml:space is preserve. For example, a preserve run of 'Hello   '
                            // yields 'Hello ', while an unmarked 'Hello' abuts the next run.
                            sb.Append(childNode.InnerText.TrimEnd());

                            string xmlSpace = ((XmlElement) childNode).GetAttribute("xml:space");
                            if (!string.IsNullOrEmpty(xmlSpace) && xmlSpace == "preserve")
                            {
                                sb.Append(' ');
                            }
                            break;

                        // Soft / hard linebreaks and page breaks
                        case "cr":
                        case "br":
                            sb.Append(Environment.NewLine);
                            break;

                        // Tab
                        case "tab":
                            sb.Append('\t');
                            break;

                        // Paragraphs followed by two linebreaks
                        case "p":
                            // A paragraph with a preserve run 'Hi ' and a plain run 'there' comes
                            // out as 'Hi there' followed by two newlines.
                            sb.Append(ReadNode(childNode));
                            sb.Append(Environment.NewLine);
                            sb.Append(Environment.NewLine);
                            break;

                        // Other / unknown node: check for child nodes
                        default:
                            sb.Append(ReadNode(childNode));
                            break;
                    }                    
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes a PNG thumbnail of each sufficiently large referenced image into targetPath,
        /// creating the folder when the first image part is found. Returns the names of the files
        /// written, or the names written so far if an exception occurs.
        /// </summary>
        public static List<string> CopyImages(string filename, string targetPath)
        {
            List<string> images = new List<string>();
            try
            {
                log.Debug("Copying images from " + filename);
                if (File.Exists(filename))
                {
                    using (Package package = Package.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        PackagePart documentXmlPart = GetDocumentXmlPart(package);
                        if (documentXmlPart != null)
                        {
                            foreach (PackagePart part in GetImageParts(documentXmlPart))
                            {
                                if (!Directory.Exists(targetPath))
                                    Directory.CreateDirectory(targetPath);

                                // The part's file name has its extension swapped for .png, so
                                // /word/media/image1.jpeg becomes image1.png.
                                string destFilename = string.Format("{0}.png", Path.GetFileNameWithoutExtension(part.Uri.ToString()));
                                string fullPath = Path.Combine(targetPath, destFilename);
                                // Any existing file of that name is deleted before the size check,
                                // so it is gone even when this image is then skipped as too small.
                                if(File.Exists(fullPath))
                                {
                                    File.Delete(fullPath);
                                }
                                Image fullSizeImage = Image.FromStream(part.GetStream());
                                if (fullSizeImage.Width > MinimumImageWidth && fullSizeImage.Height > MinimumImageHeight)
                                {
                                    Image thumbImage = ImageTools.GetThumbnailImage(fullSizeImage, ImagePreviewWidth, ImagePreviewHeight);
                                    thumbImage.Save(fullPath, ImageFormat.Png);
                                    thumbImage.Dispose();
                                    thumbImage = null;
                                    images.Add(destFilename);
                                    log.Debug(string.Format("Copied to {0}", fullPath));
                                }
                                fullSizeImage.Dispose();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception in CopyImages", ex);
            }
            return images;
        }

        /// <summary>
        /// Lists the names CopyImages would give each image, with the .png extension. The images
        /// are not decoded or size-checked, so small images are listed too.
        /// </summary>
        public static List<string> GetImages(Stream stream)
        {
            List<string> images = new List<string>();
            try
            {
                using (Package package = Package.Open(stream, FileMode.Open, FileAccess.Read))
                {
                    PackagePart documentXmlPart = GetDocumentXmlPart(package);
                    if (documentXmlPart != null)
                    {
                        foreach (PackagePart part in GetImageParts(documentXmlPart))
                        {
                            string destFilename = string.Format("{0}.png", Path.GetFileNameWithoutExtension(part.Uri.ToString()));
                            images.Add(destFilename);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception in GetImages for stream:", ex);
            }
            return images;
        }

        /// <summary>
        /// Unlike the stream overload, this returns each image part's own file name with its
        /// original extension, such as image1.jpeg. A missing file gives an empty list.
        /// </summary>
        public static List<string> GetImages(string filename)
        {
            List<string> images = new List<string>();
            try
            {
                if (File.Exists(filename))
                {
                    using (Package package = Package.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        PackagePart documentXmlPart = GetDocumentXmlPart(package);
                        if (documentXmlPart != null)
                        {
                            foreach (PackagePart part in GetImageParts(documentXmlPart))
                            {
                                string destFilename = Path.GetFileName(part.Uri.ToString());
                                images.Add(destFilename);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception in GetImages for filename " + filename, ex);
            }
            return images;
        }

        /// <summary>
        /// Resolves the target of the first package-level officeDocument relationship against the
        /// package root. Returns null when there is no such relationship.
        /// </summary>
        private static PackagePart GetDocumentXmlPart(Package package)
        {
            foreach (PackageRelationship relationship in package.GetRelationshipsByType(
                "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument"))
            {
                return package.GetPart(PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), relationship.TargetUri));
            }
            return null;
        }

        /// <summary>
        /// Lazily yields the parts named by the document part's image relationships, resolving each
        /// target relative to the document part's URI: media/image1.png from /word/document.xml
        /// becomes /word/media/image1.png. The package must stay open while the caller enumerates.
        /// </summary>
        private static IEnumerable<PackagePart> GetImageParts(PackagePart docXmlPart)
        {
            foreach (PackageRelationship imageRel in docXmlPart.GetRelationshipsByType(
                "http://schemas.openxmlformats.org/officeDocument/2006/relationships/image"))
            {
                yield return docXmlPart.Package.GetPart(PackUriHelper.ResolvePartUri(new Uri(docXmlPart.Uri.ToString(), UriKind.Relative), imageRel.TargetUri));
            }
        }

        /// <summary>
        /// Copies the source to the destination in 4096-byte blocks until Read returns zero,
        /// leaving both streams open.
        /// </summary>
        private static void CopyStream(Stream source, Stream destination)
        {
            byte[] buffer = new byte[0x1000];
            int read;
            while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                destination.Write(buffer, 0, read);
            }
        }
    }
}
