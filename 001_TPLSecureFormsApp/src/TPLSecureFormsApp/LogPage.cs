/*
 * Shows the audit log in a read-only grid, newest entries first, and narrows it by a date range
 * and two LIKE patterns, one for user and one for action. InitializePage must run once after
 * construction. It binds the log table through a BindingSource, sets the default range and builds
 * the first filter. After that, each change to either date picker or either text box rebuilds the
 * whole filter from all four inputs and applies it again. Print sends the visible columns of the
 * filtered grid to the printer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TPLSecureFormsApp {
    public partial class LogPage : UserControl {
        private DataTable logTable;
        private TELDEVIALoginManager loginMgr = null;
        /// <summary>
        /// Column positions follow the order of the bound log table. The two widths are pixel
        /// floors used by the ColumnWidthChanged handler.
        /// </summary>
        private const int USER_COL_INDEX = 0, ACTION_COL_INDEX = 1, TIME_COL_INDEX = 2, MIN_COL_WIDTH = 140, MIN_ACTION_COL_WIDTH = 360;
        private const string TOOL_TIP = "Filter {0} using input string. Wildcard asterisk(*) can be used before/after the string or both.";
        private const string SORT_DESC = "{0} DESC";
        // A bracket, or a * or % inside the text (LIKE's wildcards stand only at its ends): bracketed as "[*]", each matches itself.
        private const string LIKE_LITERAL = @"\[|(?<=[^*%].*)[*%](?=.*[^*%])";

        public LogPage(TELDEVIALoginManager loginMgr) {
            InitializeComponent();
            this.loginMgr = loginMgr;
        }

        public void InitializePage() {
            BindingSource bindingSource = new BindingSource();
            logTable = AuditLogManager.Instance.GetLogTable();

            bindingSource.DataSource = logTable;
            // The grid must hold the BindingSource before the date pickers are set below, because
            // their ValueChanged handler casts uxLogsTable.DataSource to BindingSource to apply
            // its filter.
            uxLogsTable.DataSource = bindingSource;
            //Sort by time stamp DSC, latest entry at the top
            bindingSource.Sort = string.Format(SORT_DESC, LogsTable.TimeStamp);

            // Quoting the slashes keeps them literal instead of turning them into the culture's
            // date separator.
            uxLogsTable.Columns[TIME_COL_INDEX].DefaultCellStyle.Format = "dd'/'MM'/'yyyy HH:mm:ss";
            uxLogsTable.Columns[TIME_COL_INDEX].HeaderText = "TimeStamp (dd/mm/yyyy)";

            // The default window runs from 30 days ago through tomorrow. With the filter's extra
            // day, the upper bound becomes midnight two days ahead.
            uxStartDate.Value = DateTime.Now.Subtract(new TimeSpan(30, 0, 0, 0));
            uxEndDate.Value = DateTime.Now.AddDays(1);

            bindingSource.Filter = updateFilterQuery();

            toolTip1.SetToolTip(textBoxUser, string.Format(TOOL_TIP, LogsTable.Username));
            toolTip2.SetToolTip(textBoxAction, string.Format(TOOL_TIP, LogsTable.Action));
            initializeStrings();
        }

        private void initializeStrings() {
            startDateLBL.Text = Properties.Resources.T_Start_Date;
            endDateLBL.Text = Properties.Resources.T_End_Date;
            uxPrint.Text = Properties.Resources.print;
        }

        private void uxPrint_Click(object sender, EventArgs e) {
            List<string> colsToShow = new List<string>();
            // Only the header texts of visible columns go to the printer. The title ends with the
            // chosen range, as start-end in dd/MM/yyyy.
            foreach (DataGridViewColumn col in uxLogsTable.Columns) {
                if (col.Visible) {
                    colsToShow.Add(col.HeaderText);
                }
            }
            PrintDataGrid.PrintDataGridView.Print_DataGridView(uxLogsTable, Properties.Resources.T_Activity_Log + uxStartDate.Value.ToString("dd'/'MM'/'yyyy") + "-" + uxEndDate.Value.ToString("dd'/'MM'/'yyyy"), true, true, colsToShow);
        }

        /// <summary>
        /// Both date pickers are wired to this handler, so changing either end of the range filters
        /// the grid again.
        /// </summary>
        private void uxStartDate_ValueChanged(object sender, EventArgs e) {
            updateLogsTable();
        }

        private void uxLogsTable_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) {
            if (e.Column.Name == LogsTable.Action) {
                // The floor is set only once a column reaches it. An Action column dragged to 300
                // stays unrestricted; one at 400 is then kept at 360 or wider.
                if (e.Column.Width >= MIN_ACTION_COL_WIDTH) {
                    e.Column.MinimumWidth = MIN_ACTION_COL_WIDTH;
                }
            }
            else {
                if (e.Column.Width >= MIN_COL_WIDTH) {
                    e.Column.MinimumWidth = MIN_COL_WIDTH;
                }
            }
        }

        /// <summary>
        /// Dates are written MM/dd/yyyy inside #...# because DataView filters use invariant
        /// culture, whatever the display format; the end date's whole day is included. Doubling
        /// quotes keeps user text inside the string literal, and LIKE_LITERAL's characters are
        /// matched as themselves. An empty box produces like '', which matches no rows.
        /// </summary>
        private string updateFilterQuery() {
            // Example: the user box "*a*b" becomes "*a[*]b", where the leading * stays a wildcard
            // and the inner one is literal. Action text "user's" becomes "user''s", and the
            // default "*" matches every row.
            return string.Format("{0} >= #{1}# AND {2} < #{3}# AND {4} like '{5}' AND {6} like '{7}'",
                LogsTable.TimeStamp, uxStartDate.Value.ToString("MM'/'dd'/'yyyy"), LogsTable.TimeStamp, uxEndDate.Value.AddDays(1).ToString("MM'/'dd'/'yyyy"),
                LogsTable.Username, Regex.Replace(textBoxUser.Text.Trim(), LIKE_LITERAL, "[$0]").Replace("'", "''"), LogsTable.Action, Regex.Replace(textBoxAction.Text.Trim(), LIKE_LITERAL, "[$0]").Replace("'", "''"));
        }

        private void updateLogsTable() {
            ((BindingSource)uxLogsTable.DataSource).Filter = updateFilterQuery();
            uxLogsTable.Refresh();
        }

        private void textBoxUser_TextChanged(object sender, EventArgs e) {
            updateLogsTable();
        }

        private void textBoxAction_TextChanged(object sender, EventArgs e) {
            updateLogsTable();
        }

        private void uxLogsTable_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e) {
            // Runs each time binding completes, so no row appears preselected.
            uxLogsTable.ClearSelection();
        }
    }
}
