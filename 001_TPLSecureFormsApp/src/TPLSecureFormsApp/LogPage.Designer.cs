namespace TPLSecureFormsApp {
    partial class LogPage {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.uxLogsTable = new System.Windows.Forms.DataGridView();
            this.startDateLBL = new System.Windows.Forms.Label();
            this.uxStartDate = new System.Windows.Forms.DateTimePicker();
            this.endDateLBL = new System.Windows.Forms.Label();
            this.uxEndDate = new System.Windows.Forms.DateTimePicker();
            this.uxPrint = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.textBoxAction = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.uxLogsTable)).BeginInit();
            this.SuspendLayout();
            // 
            // uxLogsTable
            // 
            this.uxLogsTable.AllowUserToAddRows = false;
            this.uxLogsTable.AllowUserToDeleteRows = false;
            this.uxLogsTable.AllowUserToResizeRows = false;
            this.uxLogsTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.uxLogsTable.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.uxLogsTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.uxLogsTable.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.uxLogsTable.Location = new System.Drawing.Point(40, 22);
            this.uxLogsTable.Margin = new System.Windows.Forms.Padding(2);
            this.uxLogsTable.MultiSelect = false;
            this.uxLogsTable.Name = "uxLogsTable";
            this.uxLogsTable.ReadOnly = true;
            this.uxLogsTable.RowHeadersVisible = false;
            this.uxLogsTable.RowTemplate.Height = 30;
            this.uxLogsTable.Size = new System.Drawing.Size(730, 442);
            this.uxLogsTable.TabIndex = 0;
            this.uxLogsTable.TabStop = false;
            this.uxLogsTable.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.uxLogsTable_ColumnWidthChanged);
            this.uxLogsTable.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.uxLogsTable_DataBindingComplete);
            // 
            // startDateLBL
            // 
            this.startDateLBL.AutoSize = true;
            this.startDateLBL.Location = new System.Drawing.Point(37, 494);
            this.startDateLBL.Name = "startDateLBL";
            this.startDateLBL.Size = new System.Drawing.Size(55, 13);
            this.startDateLBL.TabIndex = 8;
            this.startDateLBL.Text = "Start Date";
            // 
            // uxStartDate
            // 
            this.uxStartDate.CustomFormat = "dd/MM/yyyy";
            this.uxStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.uxStartDate.Location = new System.Drawing.Point(40, 515);
            this.uxStartDate.Name = "uxStartDate";
            this.uxStartDate.Size = new System.Drawing.Size(113, 20);
            this.uxStartDate.TabIndex = 9;
            this.uxStartDate.ValueChanged += new System.EventHandler(this.uxStartDate_ValueChanged);
            // 
            // endDateLBL
            // 
            this.endDateLBL.AutoSize = true;
            this.endDateLBL.Location = new System.Drawing.Point(37, 549);
            this.endDateLBL.Name = "endDateLBL";
            this.endDateLBL.Size = new System.Drawing.Size(52, 13);
            this.endDateLBL.TabIndex = 10;
            this.endDateLBL.Text = "End Date";
            // 
            // uxEndDate
            // 
            this.uxEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uxEndDate.CustomFormat = "dd/MM/yyyy";
            this.uxEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.uxEndDate.Location = new System.Drawing.Point(40, 570);
            this.uxEndDate.Name = "uxEndDate";
            this.uxEndDate.Size = new System.Drawing.Size(113, 20);
            this.uxEndDate.TabIndex = 11;
            this.uxEndDate.ValueChanged += new System.EventHandler(this.uxStartDate_ValueChanged);
            // 
            // uxPrint
            // 
            this.uxPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uxPrint.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.uxPrint.Location = new System.Drawing.Point(665, 561);
            this.uxPrint.Name = "uxPrint";
            this.uxPrint.Size = new System.Drawing.Size(105, 29);
            this.uxPrint.TabIndex = 12;
            this.uxPrint.Text = "&Print";
            this.uxPrint.UseVisualStyleBackColor = true;
            this.uxPrint.Click += new System.EventHandler(this.uxPrint_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(224, 494);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "User Filtering";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new System.Drawing.Point(227, 515);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(242, 20);
            this.textBoxUser.TabIndex = 14;
            this.textBoxUser.Text = "*";
            this.textBoxUser.TextChanged += new System.EventHandler(this.textBoxUser_TextChanged);
            // 
            // textBoxAction
            // 
            this.textBoxAction.Location = new System.Drawing.Point(227, 570);
            this.textBoxAction.Name = "textBoxAction";
            this.textBoxAction.Size = new System.Drawing.Size(242, 20);
            this.textBoxAction.TabIndex = 16;
            this.textBoxAction.Text = "*";
            this.textBoxAction.TextChanged += new System.EventHandler(this.textBoxAction_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(224, 549);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Action Filtering";
            // 
            // LogPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxAction);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxUser);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uxPrint);
            this.Controls.Add(this.uxEndDate);
            this.Controls.Add(this.endDateLBL);
            this.Controls.Add(this.uxStartDate);
            this.Controls.Add(this.startDateLBL);
            this.Controls.Add(this.uxLogsTable);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "LogPage";
            this.Size = new System.Drawing.Size(819, 610);
            ((System.ComponentModel.ISupportInitialize)(this.uxLogsTable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView uxLogsTable;
        private System.Windows.Forms.Label startDateLBL;
        private System.Windows.Forms.DateTimePicker uxStartDate;
        private System.Windows.Forms.Label endDateLBL;
        private System.Windows.Forms.DateTimePicker uxEndDate;
        private System.Windows.Forms.Button uxPrint;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxUser;
        private System.Windows.Forms.TextBox textBoxAction;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolTip toolTip2;
    }
}
