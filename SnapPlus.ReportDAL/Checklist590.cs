/*
 * Fills Word checklist templates through Open XML bookmarks. CheckListConstruct keeps a dictionary
 * from bookmark name to value, seeded from every BookmarkStart in the main document part, and
 * callers set and read values by bookmark name. replaceBookMark swaps the content after a named
 * bookmark start for one bold run of text. getTextforCheckBox turns a bool into the X or empty
 * string used as a checkbox mark.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace SnapPlus.ReportDAL
{
    public class Checklist590
    {
    }

    public class CheckListConstruct
    {
        public IDictionary<string, string> bookmarks = new Dictionary<string, string>();

        public CheckListConstruct()
        {
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException when the document holds two bookmarks with the
        /// same name. It also throws when this runs twice on the same instance.
        /// </summary>
        public void InitializebBookMarksDictionary(WordprocessingDocument doc)
        {
            foreach (BookmarkStart bookmark in doc.MainDocumentPart.RootElement.Descendants<BookmarkStart>())
            {
                bookmarks.Add(bookmark.Name, "");
            }
        }

        /// <summary>
        /// Only siblings of the bookmark start are removed, stopping at the first BookmarkEnd
        /// sibling or at the end of the parent. Content after a bookmark end that sits in another
        /// paragraph is left in place.
        /// </summary>
        public void replaceBookMark(WordprocessingDocument doc, string text, string bookmark)
        {
            IDictionary<String, BookmarkStart> bookmarks = new Dictionary<String, BookmarkStart>();
            foreach (BookmarkStart bookmarkStart in doc.MainDocumentPart.RootElement.Descendants<BookmarkStart>())
            {
                bookmarks[bookmarkStart.Name] = bookmarkStart;

                if (bookmarkStart.Name == bookmark)
                {
                    OpenXmlElement element = bookmarkStart.NextSibling();
                    while (element != null && !(element is BookmarkEnd))
                    {
                        var element1 = element.NextSibling();
                        element.Remove();
                        element = element1;
                    }

                    Run run = new Run();
                    RunProperties runProperties = new RunProperties();

                    // Open XML font sizes are in half-points, so 20 renders as 10 point text.
                    FontSize fontSize = new FontSize() { Val = "20" };
                    runProperties.Append(new Bold());
                    runProperties.Append(fontSize);
                    // The name test uses Contains, so a bookmark with chk_ anywhere in its name
                    // gets the checkbox font rather than the text font.
                    if (bookmark.Contains("chk_"))
                    {
                        runProperties.Append(new RunFonts() { Ascii = "MS Gothic", HighAnsi = "MS Gothic" });
                    }
                    else
                    {
                        runProperties.Append(new RunFonts() { Ascii = "Arial", HighAnsi = "Arial" });
                    }
                    run.Append(runProperties);
                    run.Append(new Text(text));
                    bookmarkStart.Parent.InsertAfter<Run>(run, bookmarkStart);


                }
            }
        }

        public string getTextforCheckBox(bool meetsCriteria)
        {
            if (meetsCriteria)
            {
                return "X";
            }
            else
            {
                return "";
            }
        }

        public void setValue(string bookname, string value)
        {
            // Indexer assignment adds the key when it is missing, unlike the seeding method.
            // getValue throws KeyNotFoundException for a name that was never set or seeded.
            bookmarks[bookname] = value;
        }

        public string getValue(string bookname)
        {
            return bookmarks[bookname];
        }
    }
}
