namespace TPLSecureFormsApp
{
    partial class MainFRM
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.uxMenuStrip = new System.Windows.Forms.MenuStrip();
            this.activityLogMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataColumnsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.standardsReportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uxPagePanel = new System.Windows.Forms.Panel();
            this.uxDeviceTree = new System.Windows.Forms.TreeView();
            this.uxDataGrid = new System.Windows.Forms.DataGridView();
            this.uxMenuStrip.SuspendLayout();
            this.uxPagePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxDataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // uxMenuStrip
            // 
            this.uxMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectMenuItem,
            this.disconnectMenuItem,
            this.dataColumnsMenuItem,
            this.standardsReportMenuItem,
            this.activityLogMenuItem});
            this.uxMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.uxMenuStrip.Name = "uxMenuStrip";
            this.uxMenuStrip.Size = new System.Drawing.Size(1080, 24);
            this.uxMenuStrip.TabIndex = 0;
            // 
            // activityLogMenuItem
            // 
            this.activityLogMenuItem.Name = "activityLogMenuItem";
            this.activityLogMenuItem.Size = new System.Drawing.Size(83, 20);
            this.activityLogMenuItem.Text = "Activity Log";
            this.activityLogMenuItem.Click += new System.EventHandler(this.activityLogMenuItem_Click);
            // 
            // connectMenuItem
            // 
            this.connectMenuItem.Name = "connectMenuItem";
            this.connectMenuItem.Size = new System.Drawing.Size(64, 20);
            this.connectMenuItem.Text = "Connect";
            this.connectMenuItem.Click += new System.EventHandler(this.connectMenuItem_Click);
            // 
            // disconnectMenuItem
            // 
            this.disconnectMenuItem.Name = "disconnectMenuItem";
            this.disconnectMenuItem.Size = new System.Drawing.Size(78, 20);
            this.disconnectMenuItem.Text = "Disconnect";
            this.disconnectMenuItem.Click += new System.EventHandler(this.disconnectMenuItem_Click);
            // 
            // dataColumnsMenuItem
            // 
            this.dataColumnsMenuItem.Name = "dataColumnsMenuItem";
            this.dataColumnsMenuItem.Size = new System.Drawing.Size(118, 20);
            this.dataColumnsMenuItem.Text = "Data View Columns";
            this.dataColumnsMenuItem.Click += new System.EventHandler(this.dataColumnsMenuItem_Click);
            // 
            // standardsReportMenuItem
            // 
            this.standardsReportMenuItem.Name = "standardsReportMenuItem";
            this.standardsReportMenuItem.Size = new System.Drawing.Size(110, 20);
            this.standardsReportMenuItem.Text = "Standards Report";
            this.standardsReportMenuItem.Click += new System.EventHandler(this.standardsReportMenuItem_Click);
            // 
            // uxDeviceTree
            // 
            this.uxDeviceTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.uxDeviceTree.HideSelection = false;
            this.uxDeviceTree.Location = new System.Drawing.Point(0, 24);
            this.uxDeviceTree.Name = "uxDeviceTree";
            this.uxDeviceTree.Size = new System.Drawing.Size(220, 676);
            this.uxDeviceTree.TabIndex = 2;
            this.uxDeviceTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.uxDeviceTree_AfterSelect);
            // 
            // uxDataGrid
            // 
            this.uxDataGrid.AllowUserToAddRows = false;
            this.uxDataGrid.AllowUserToDeleteRows = false;
            this.uxDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.uxDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxDataGrid.Name = "uxDataGrid";
            this.uxDataGrid.ReadOnly = true;
            this.uxDataGrid.RowHeadersVisible = false;
            this.uxDataGrid.TabIndex = 0;
            // 
            // uxPagePanel
            // 
            this.uxPagePanel.AutoScroll = true;
            this.uxPagePanel.Controls.Add(this.uxDataGrid);
            this.uxPagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxPagePanel.Location = new System.Drawing.Point(0, 24);
            this.uxPagePanel.Name = "uxPagePanel";
            this.uxPagePanel.Size = new System.Drawing.Size(860, 676);
            this.uxPagePanel.TabIndex = 1;
            // 
            // MainFRM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1080, 700);
            this.Controls.Add(this.uxPagePanel);
            this.Controls.Add(this.uxDeviceTree);
            this.Controls.Add(this.uxMenuStrip);
            this.MainMenuStrip = this.uxMenuStrip;
            this.Name = "MainFRM";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MainFRM";
            this.uxMenuStrip.ResumeLayout(false);
            this.uxMenuStrip.PerformLayout();
            this.uxPagePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uxDataGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip uxMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem activityLogMenuItem;
        private System.Windows.Forms.Panel uxPagePanel;
        private System.Windows.Forms.ToolStripMenuItem connectMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dataColumnsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem standardsReportMenuItem;
        private System.Windows.Forms.TreeView uxDeviceTree;
        private System.Windows.Forms.DataGridView uxDataGrid;
    }
}
