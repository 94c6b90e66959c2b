// Plain stand-in for Excel automation (the Excel host program is not here): lets
// SnapPlusReports.renameExcelSheets run. It opens the workbook the report renderer stand-in writes
// for "Excel" (SpreadsheetML), renames its worksheets and saves it back. It lives in this
// assembly because it implements the Workbooks interface declared beside it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>As in the interop assembly, "new Application()" makes an ApplicationClass.</summary>
    [ComImport, Guid("000208D5-0000-0000-C000-000000000046"), CoClass(typeof(ApplicationClass))]
    public interface Application
    {
        bool Visible { get; set; }
        Workbooks Workbooks { get; }
        Application Application { get; }
        void Quit();
    }

    public class ApplicationClass : Application
    {
        /// <summary>
        /// A single collection kept for the object's lifetime; Workbooks always returns it.
        /// </summary>
        private readonly WorkbooksStandIn workbooks = new WorkbooksStandIn();

        public bool Visible { get; set; }
        public Workbooks Workbooks { get { return workbooks; } }
        public Application Application { get { return this; } }

        /// <summary>
        /// Quit only forgets the open workbooks and saves nothing, so any renames must be written
        /// with Workbook.Save before this.
        /// </summary>
        public void Quit()
        {
            workbooks.Close();
        }

        private class WorkbooksStandIn : Workbooks
        {
            private readonly List<Workbook> open = new List<Workbook>();

            public void Close()
            {
                open.Clear();
            }

            /// <summary>
            /// Only Filename is used; the file is parsed as XML at once, so a missing or unreadable
            /// file throws from XDocument.Load. Opening the same file twice gives two separate
            /// workbooks, each with its own document.
            /// </summary>
            public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
                object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
                object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
            {
                Workbook workbook = new Workbook(Filename);
                open.Add(workbook);
                return workbook;
            }

            /// <summary>
            /// Yields the workbooks opened since the last Close, in opening order.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                return open.GetEnumerator();
            }
        }
    }

    public class Workbook
    {
        /// <summary>
        /// The SpreadsheetML namespace; the Worksheet elements and their Name attributes are
        /// matched in it.
        /// </summary>
        private static readonly XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
        private readonly XDocument document;
        private readonly List<Worksheet> worksheets = new List<Worksheet>();

        /// <summary>
        /// Loads the whole document and wraps the Name attribute of each Worksheet element directly
        /// under the root, in document order.
        /// </summary>
        internal Workbook(string fileName)
        {
            FullName = fileName;
            document = XDocument.Load(fileName);
            foreach (XElement sheet in document.Root.Elements(ss + "Worksheet"))
                worksheets.Add(new Worksheet(this, sheet.Attribute(ss + "Name")));
        }

        public string FullName { get; }
        public IEnumerable Worksheets { get { return worksheets; } }

        /// <summary>
        /// Writes the in-memory document, including any renamed sheets, back over the file it was
        /// opened from.
        /// </summary>
        public void Save()
        {
            document.Save(FullName);
        }

        /// <summary>
        /// Case-insensitive name check for Worksheet.Name. Passing the sheet being renamed as
        /// except lets it keep its own name, so renaming Sheet1 to SHEET1 passes.
        /// </summary>
        internal bool HasSheet(string name, Worksheet except)
        {
            return worksheets.Any(w => w != except && string.Equals(w.Name, name, System.StringComparison.OrdinalIgnoreCase));
        }
    }

    public class Worksheet
    {
        private readonly Workbook workbook;
        /// <summary>
        /// The attribute itself is held, so setting Name edits the document in place and Save
        /// writes the change.
        /// </summary>
        private readonly XAttribute name;

        internal Worksheet(Workbook workbook, XAttribute name)
        {
            this.workbook = workbook;
            this.name = name;
        }

        /// <summary>As in Excel: at most 31 characters, none of : \ / ? * [ ], unique in the workbook.</summary>
        public string Name
        {
            get { return name.Value; }
            set
            {
                // Example: "Soil A" passes, while "N/P" (contains '/'), a 32-character name, or
                // the name of another sheet in any letter case throws.
                if (string.IsNullOrEmpty(value) || value.Length > 31 || value.IndexOfAny(new[] { ':', '\\', '/', '?', '*', '[', ']' }) >= 0
                    || workbook.HasSheet(value, this))
                    throw new System.ArgumentException("Invalid or duplicate sheet name '" + value + "'");
                name.Value = value;
            }
        }
    }
}
