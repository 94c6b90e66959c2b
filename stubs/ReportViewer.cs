// Plain renderer stand-in for Microsoft.Reporting.WinForms (ReportViewer), which is not served here.
// It renders what the code hands it: the report's name, its parameters and each data set's rows.
// The report definitions (.rdlc) are views of the real renderer and are not read. View shows the
// rendering as text; Render gives "PDF" (a plain text PDF), "Word" (RTF, .doc), "Excel"
// (SpreadsheetML 2003, .xls, one worksheet per data set with rows) and anything else as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum DisplayMode { Normal, PrintLayout }

    public enum ZoomMode { FullPage, PageWidth, Percent }

    public enum Severity { Warning, Error }

    public class Warning
    {
        public Warning(string code, string message) { Code = code; Message = message; }
        public string Code { get; }
        public string Message { get; }
        /// <summary>
        /// Severity is fixed at Warning in this stub, whereas the real Warning reports Error as
        /// well; since Render always returns an empty warnings array here, no caller sees either
        /// value.
        /// </summary>
        public Severity Severity => Severity.Warning;
    }

    public class ReportParameter
    {
        public ReportParameter() { }
        public ReportParameter(string name) { Name = name; }
        public ReportParameter(string name, string value) : this(name) { Values.Add(value); }
        public ReportParameter(string name, string value, bool visible) : this(name, value) { Visible = visible; }
        public ReportParameter(string name, string[] values) : this(name) { Values.AddRange(values); }
        public string Name { get; set; }
        public StringCollection Values { get; } = new StringCollection();
        public bool Visible { get; set; } = true;
    }

    public class ReportDataSource
    {
        public ReportDataSource() { }
        public ReportDataSource(string name) { Name = name; }
        public ReportDataSource(string name, object dataSourceValue) { Name = name; Value = dataSourceValue; }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
        public ReportDataSource this[string name] => this.FirstOrDefault(d => d.Name == name);
    }

    public class SubreportProcessingEventArgs : EventArgs
    {
        public SubreportProcessingEventArgs(string reportPath) { ReportPath = reportPath; }
        public string ReportPath { get; }
        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public abstract class Report
    {
        public string DisplayName { get; set; } = "";
        public abstract void SetParameters(IEnumerable<ReportParameter> parameters);
        public void SetParameters(ReportParameter parameter) { SetParameters(new[] { parameter }); }
        public abstract byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings);
        public byte[] Render(string format)
        {
            return Render(format, null, out _, out _, out _, out _, out _);
        }
    }

    /// <summary>The report being shown: data sets, parameters and the name of its layout.</summary>
    public class LocalReport : Report
    {
        /// <summary>The header subreport every layout of the program shows; its data comes from
        /// the SubreportProcessing handler.</summary>
        public const string HeaderSubreport = "header-subreport";

        private readonly List<ReportParameter> parameters = new List<ReportParameter>();

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
        public string ReportEmbeddedResource { get; set; }
        public string ReportPath { get; set; }
        public bool EnableHyperlinks { get; set; }
        public event SubreportProcessingEventHandler SubreportProcessing;

        public IList<ReportParameter> Parameters => parameters.AsReadOnly();

        /// <summary>
        /// Any name is accepted, and a parameter replaces the earlier one with the same name. The
        /// real LocalReport checks each name against the report definition and throws for a
        /// parameter the definition does not declare.
        /// </summary>
        public override void SetParameters(IEnumerable<ReportParameter> values)
        {
            foreach (ReportParameter p in values)
            {
                parameters.RemoveAll(x => x.Name == p.Name);
                parameters.Add(p);
            }
        }

        /// <summary>
        /// This returns the names of the data sources added in code. The real method returns the
        /// data set names declared in the report definition, whether or not a source has been added
        /// for them.
        /// </summary>
        public string[] GetDataSourceNames()
        {
            return DataSources.Select(d => d.Name).ToArray();
        }

        /// <summary>Each data set as a table: its name, the column names and the rows as text;
        /// withHeader puts the header subreport's data sets first.</summary>
        public List<Tuple<string, string[], List<string[]>>> GetTables(bool withHeader = true)
        {
            var tables = new List<Tuple<string, string[], List<string[]>>>();
            if (withHeader && SubreportProcessing != null)
            {
                var e = new SubreportProcessingEventArgs(HeaderSubreport);
                SubreportProcessing(this, e);
                foreach (ReportDataSource d in e.DataSources)
                    tables.Add(ToTable(HeaderSubreport + "/" + d.Name, d.Value));
            }
            foreach (ReportDataSource d in DataSources)
                tables.Add(ToTable(d.Name, d.Value));
            return tables;
        }

        private static Tuple<string, string[], List<string[]>> ToTable(string name, object value)
        {
            var rows = new List<string[]>();
            string[] columns = new string[0];
            IEnumerable items = value is IListSource ls ? ls.GetList() : value as IEnumerable;
            if (value == null || value is string) items = value == null ? new object[0] : new[] { value };
            PropertyDescriptorCollection props = null;
            foreach (object item in items)
            {
                if (item == null) continue;
                if (props == null)
                {
                    props = TypeDescriptor.GetProperties(item);
                    columns = props.Count == 0 || item is string || item.GetType().IsPrimitive
                        ? new[] { "Value" } : props.Cast<PropertyDescriptor>().Select(p => p.Name).ToArray();
                }
                if (columns.Length == 1 && columns[0] == "Value" && (props.Count == 0 || item is string || item.GetType().IsPrimitive))
                    rows.Add(new[] { Format(item) });
                else
                    rows.Add(columns.Select(c => Format(props[c]?.GetValue(item))).ToArray());
            }
            return Tuple.Create(name, columns, rows);
        }

        private static string Format(object v)
        {
            if (v == null) return "";
            if (v is IFormattable f) return f.ToString(null, CultureInfo.CurrentCulture);
            return v.ToString();
        }

        /// <summary>The report as plain text: name, layout, parameters, then each data set.</summary>
        public string RenderText()
        {
            var sb = new StringBuilder();
            sb.AppendLine("Report: " + DisplayName);
            sb.AppendLine("Layout: " + (ReportEmbeddedResource ?? ReportPath));
            sb.AppendLine("Parameters:");
            foreach (ReportParameter p in parameters)
                sb.AppendLine("  " + p.Name + " = " + string.Join(", ", p.Values.Cast<string>()));
            foreach (var t in GetTables())
            {
                sb.AppendLine();
                sb.AppendLine("Data set " + t.Item1 + " (" + t.Item3.Count + " rows)");
                if (t.Item3.Count == 0) continue;
                sb.AppendLine("  " + string.Join(" | ", t.Item2));
                foreach (string[] r in t.Item3)
                    sb.AppendLine("  " + string.Join(" | ", r));
            }
            return sb.ToString();
        }

        /// <summary>
        /// deviceInfo is ignored, so page size and margins never change the output, and streams and
        /// warnings always come back empty. The real renderer reads deviceInfo and may return
        /// warnings.
        /// </summary>
        public override byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            streams = new string[0];
            warnings = new Warning[0];
            encoding = "utf-8";
            switch ((format ?? "").ToUpperInvariant())
            {
                case "PDF":
                    mimeType = "application/pdf"; fileNameExtension = "pdf"; encoding = null;
                    return PlainPdf(RenderText());
                case "WORD":
                    mimeType = "application/msword"; fileNameExtension = "doc";
                    return Rtf(RenderText());
                case "EXCEL":
                    mimeType = "application/vnd.ms-excel"; fileNameExtension = "xls";
                    return SpreadsheetMl();
                // Any other format, null included, falls back to plain text here. The real
                // renderer throws for a format name it does not support.
                default:
                    mimeType = "text/plain"; fileNameExtension = "txt";
                    return Encoding.UTF8.GetBytes(RenderText());
            }
        }

        private byte[] SpreadsheetMl()
        {
            var sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\"?>\n<?mso-application progid=\"Excel.Sheet\"?>\n");
            sb.Append("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\n");
            // One worksheet per data set with rows, in the order the report's data sets were added.
            var tables = GetTables(false).Where(t => t.Item3.Count > 0).ToList();
            if (tables.Count == 0)
                tables.Add(Tuple.Create(DisplayName, new[] { "Report" }, new List<string[]> { new[] { DisplayName } }));
            int n = 1;
            foreach (var t in tables)
            {
                sb.Append("<Worksheet ss:Name=\"Sheet" + n++ + "\"><Table>\n");
                foreach (string[] r in new[] { t.Item2 }.Concat(t.Item3))
                {
                    sb.Append("<Row>");
                    foreach (string c in r)
                    {
                        bool num = double.TryParse(c, NumberStyles.Float, CultureInfo.InvariantCulture, out _);
                        sb.Append("<Cell><Data ss:Type=\"" + (num ? "Number" : "String") + "\">" + SecurityElement.Escape(c) + "</Data></Cell>");
                    }
                    sb.Append("</Row>\n");
                }
                sb.Append("</Table></Worksheet>\n");
            }
            sb.Append("</Workbook>\n");
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        private static byte[] Rtf(string text)
        {
            var sb = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fmodern Courier New;}}\f0\fs18 ");
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c == '\n') sb.Append(@"\par ");
                else if (c == '\r') continue;
                else if (c > 127) sb.Append(@"\u" + (short)c + "?");
                else sb.Append(c);
            }
            sb.Append('}');
            return Encoding.ASCII.GetBytes(sb.ToString());
        }

        /// <summary>A plain PDF: the text in Courier, 66 lines a page.</summary>
        private static byte[] PlainPdf(string text)
        {
            string[] lines = text.Replace("\r", "").Split('\n');
            var pages = new List<string[]>();
            for (int i = 0; i < lines.Length; i += 66) pages.Add(lines.Skip(i).Take(66).ToArray());
            var objects = new List<string>();
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add("<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((p, i) => (4 + 2 * i) + " 0 R")) + "] /Count " + pages.Count + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Courier >>");
            for (int i = 0; i < pages.Count; i++)
            {
                var content = new StringBuilder("BT /F1 8 Tf 10 TL 30 760 Td\n");
                foreach (string l in pages[i])
                {
                    var esc = new StringBuilder();
                    foreach (char c in l) esc.Append(c == '(' || c == ')' || c == '\\' ? "\\" + c : (c < 32 || c > 126 ? "?" : c.ToString()));
                    content.Append("(" + esc + ") Tj T*\n");
                }
                content.Append("ET");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R >>");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
            }
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (int o in offsets) pdf.Append(o.ToString("D10") + " 00000 n \n");
            pdf.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }
    }

    /// <summary>Shows the report's text rendering; no toolbar.</summary>
    public class ReportViewer : UserControl
    {
        private readonly TextBox view = new TextBox
        {
            Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false,
            Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9F)
        };
        private DisplayMode displayMode = DisplayMode.Normal;

        public ReportViewer()
        {
            Controls.Add(view);
            // F5 is the viewer's refresh: the owner may rerun the report in ReportRefresh.
            view.KeyDown += (s, e) =>
            {
                if (e.KeyCode != Keys.F5) return;
                var c = new CancelEventArgs();
                ReportRefresh?.Invoke(this, c);
                if (!c.Cancel) RefreshReport();
            };
        }

        public LocalReport LocalReport { get; private set; } = new LocalReport();
        public DisplayMode DisplayMode => displayMode;
        /// <summary>
        /// ZoomMode, ShowExportButton and ShowFindControls are stored but never change what is
        /// shown. The real viewer applies them to its page and toolbar.
        /// </summary>
        public ZoomMode ZoomMode { get; set; } = ZoomMode.PageWidth;
        public bool ShowExportButton { get; set; } = true;
        public bool ShowFindControls { get; set; } = true;
        public event CancelEventHandler ReportRefresh;

        public void Reset()
        {
            LocalReport = new LocalReport();
            view.Text = "";
        }

        /// <summary>
        /// This only stores the mode; the text shown stays the same. The real viewer switches to a
        /// print-layout page view.
        /// </summary>
        public void SetDisplayMode(DisplayMode mode) { displayMode = mode; }

        public void RefreshReport()
        {
            view.Text = LocalReport.RenderText().Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        /// <summary>The text now shown.</summary>
        public string ViewText => view.Text;
    }
}
