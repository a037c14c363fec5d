// Stand-in for Microsoft ReportViewer (Microsoft.Reporting.WinForms), a report renderer that no
// package registry here serves. It has only the members the program uses: a toolbar (a ToolStrip
// child with named items, added in the constructor as the real viewer adds it), the export and
// print buttons, the local report's rendering extensions with their non-public visibility field,
// and its data sources, which it shows as plain text tables instead of a rendered report.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Imitates the report viewer control as a toolbar of refresh, print and export items over a
    /// read-only monospace text box. Unlike the library, which renders the report and can print and
    /// export it, this stub writes each data source as a column-padded text table, and its print
    /// button and export items only show a message.
    /// </summary>
    public class ReportViewer : UserControl
    {
        private readonly ToolStrip toolStrip = new ToolStrip();
        private readonly ToolStripButton printButton = new ToolStripButton("Print") { Name = "print" };
        private readonly ToolStripDropDownButton exportButton = new ToolStripDropDownButton("Export") { Name = "export" };
        private readonly TextBox reportText = new TextBox();

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            ToolStripButton refreshButton = new ToolStripButton("Refresh") { Name = "refresh" };
            refreshButton.Click += (s, e) => RefreshReport();
            printButton.Click += (s, e) => MessageBox.Show("The stand-in report viewer does not print.");
            // The export menu lists the visible rendering extensions each time it opens.
            FillExportMenu();
            exportButton.DropDownOpening += (s, e) => FillExportMenu();
            toolStrip.Items.AddRange(new ToolStripItem[] { refreshButton, new ToolStripSeparator { Name = "separator1" }, printButton, exportButton });
            toolStrip.Dock = DockStyle.None;
            toolStrip.SetBounds(0, 0, Width, 25);

            reportText.Multiline = true;
            reportText.ReadOnly = true;
            reportText.ScrollBars = ScrollBars.Both;
            reportText.WordWrap = false;
            reportText.Font = new Font(FontFamily.GenericMonospace, 9F);
            reportText.SetBounds(0, 26, Width, Height - 26);
            reportText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(reportText);
            Controls.Add(toolStrip);
        }

        public LocalReport LocalReport { get; private set; }

        private void FillExportMenu()
        {
            exportButton.DropDownItems.Clear();
            foreach (RenderingExtension re in LocalReport.ListRenderingExtensions().Where(r => r.Visible))
            {
                exportButton.DropDownItems.Add(re.LocalizedName, null, (s, e) => MessageBox.Show("The stand-in report viewer does not export."));
            }
        }

        public bool ShowExportButton { get => exportButton.Available; set => exportButton.Available = value; }

        public bool ShowPrintButton { get => printButton.Available; set => printButton.Available = value; }

        /// <summary>Shows the report's title and each data source as a text table.</summary>
        public void RefreshReport()
        {
            StringBuilder sb = new StringBuilder(LocalReport.DisplayName).AppendLine().AppendLine();
            foreach (ReportDataSource ds in LocalReport.DataSources)
            {
                // Only DataTable values can be read here, and any other value throws
                // InvalidCastException. The library also accepts other data sources, such as an
                // IEnumerable of objects or a BindingSource.
                DataTable table = (DataTable)ds.Value;
                int[] widths = table.Columns.Cast<DataColumn>()
                    .Select(c => Math.Max(c.ColumnName.Length, table.Rows.Cast<DataRow>().Select(r => r[c].ToString().Length).DefaultIfEmpty(0).Max()))
                    .ToArray();
                sb.AppendLine(ds.Name);
                sb.AppendLine(string.Join("  ", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName.PadRight(widths[c.Ordinal]))));
                foreach (DataRow row in table.Rows)
                {
                    sb.AppendLine(string.Join("  ", table.Columns.Cast<DataColumn>().Select(c => row[c].ToString().PadRight(widths[c.Ordinal]))));
                }
                sb.AppendLine();
            }
            reportText.Text = sb.ToString();
        }
    }

    public class LocalReport
    {
        private readonly RenderingExtension[] extensions =
        {
            new RenderingExtension("EXCELOPENXML", "Excel"),
            new RenderingExtension("PDF", "PDF"),
            new RenderingExtension("WORDOPENXML", "Word")
        };

        public string DisplayName { get; set; } = "";

        public IList<ReportDataSource> DataSources { get; } = new List<ReportDataSource>();

        public RenderingExtension[] ListRenderingExtensions()
        {
            return extensions;
        }
    }

    public class RenderingExtension
    {
        private bool m_isVisible = true;

        internal RenderingExtension(string name, string localizedName)
        {
            Name = name;
            LocalizedName = localizedName;
        }

        public string Name { get; }

        public string LocalizedName { get; }

        public bool Visible { get { return m_isVisible; } }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }
}
