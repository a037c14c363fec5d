// Stand-in for the third-party print helper PrintDataGrid.PrintDataGridView, which no registry
// serves: prints the rows of a DataGridView in the given columns through System.Drawing.Printing,
// the pages shown in a print preview (from which they go to the printer); where no printer is
// installed, in a window of page images.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace PrintDataGrid
{
    public static class PrintDataGridView
    {
        /// <summary>
        /// Prints under the title the columns whose header text is in selectedColumns, all rows or
        /// only the selected ones, the column widths scaled to the page width or as on screen.
        /// </summary>
        public static void Print_DataGridView(DataGridView dgv, string title, bool printAllRows, bool fitToPageWidth, List<string> selectedColumns)
        {
            List<DataGridViewColumn> columns = dgv.Columns.Cast<DataGridViewColumn>().Where(c => selectedColumns.Contains(c.HeaderText)).OrderBy(c => c.DisplayIndex).ToList();
            List<DataGridViewRow> rows = dgv.Rows.Cast<DataGridViewRow>().Where(r => printAllRows || r.Selected).ToList();
            int next = 0;

            using (PrintDocument document = new PrintDocument())
            {
                document.DocumentName = title;
                document.BeginPrint += (s, e) => next = 0;
                document.PrintPage += (s, e) => next = PrintPage(e, dgv.Font, title, columns, rows, next, fitToPageWidth);
                if (PrinterSettings.InstalledPrinters.Count > 0)
                {
                    using (PrintPreviewDialog preview = new PrintPreviewDialog { Document = document })
                    {
                        preview.ShowDialog(dgv.FindForm());
                    }
                }
                else
                {
                    ShowPages(dgv.FindForm(), title, e => next = PrintPage(e, dgv.Font, title, columns, rows, next, fitToPageWidth));
                }
            }
        }

        /// <summary>
        /// Where no printer is installed, System.Drawing.Printing lays out no page: the pages are then
        /// drawn on Letter-size images (100 dpi, 1 inch margins) and shown in a window.
        /// </summary>
        private static void ShowPages(IWin32Window owner, string title, Action<PrintPageEventArgs> printPage)
        {
            using (Form window = new Form { Text = title, Size = new Size(900, 700), AutoScroll = true })
            {
                int top = 10;
                PrintPageEventArgs e;
                do
                {
                    Bitmap page = new Bitmap(850, 1100);
                    page.SetResolution(100, 100);
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        g.Clear(Color.White);
                        e = new PrintPageEventArgs(g, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
                        printPage(e);
                    }
                    window.Controls.Add(new PictureBox { Image = page, Size = page.Size, Location = new Point(10, top), BorderStyle = BorderStyle.FixedSingle });
                    top += page.Height + 10;
                }
                while (e.HasMorePages);
                window.ShowDialog(owner);
            }
        }

        private static int PrintPage(PrintPageEventArgs e, Font font, string title, List<DataGridViewColumn> columns, List<DataGridViewRow> rows, int next, bool fitToPageWidth)
        {
            Rectangle area = e.MarginBounds;
            float scale = fitToPageWidth ? (float)area.Width / columns.Sum(c => c.Width) : 1f;
            float y = area.Top;

            using (Font bold = new Font(font, FontStyle.Bold))
            {
                e.Graphics.DrawString(title, bold, Brushes.Black, area.Left, y);
                y += bold.GetHeight(e.Graphics) * 2;
                y = PrintRow(e.Graphics, bold, columns, columns.Select(c => c.HeaderText), scale, area.Left, y);
            }

            while (next < rows.Count && y + font.GetHeight(e.Graphics) + 4 <= area.Bottom)
            {
                DataGridViewRow row = rows[next++];
                y = PrintRow(e.Graphics, font, columns, columns.Select(c => Convert.ToString(row.Cells[c.Index].FormattedValue)), scale, area.Left, y);
            }

            e.HasMorePages = next < rows.Count;
            return next;
        }

        private static float PrintRow(Graphics g, Font font, List<DataGridViewColumn> columns, IEnumerable<string> texts, float scale, float x, float y)
        {
            float height = font.GetHeight(g) + 4;
            int i = 0;

            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            {
                foreach (string text in texts)
                {
                    RectangleF cell = new RectangleF(x, y, columns[i++].Width * scale, height);
                    g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
                    g.DrawString(text, font, Brushes.Black, cell, format);
                    x += cell.Width;
                }
            }

            return y + height;
        }
    }
}
