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
            this.uxPagePanel = new System.Windows.Forms.Panel();
            this.uxMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // uxMenuStrip
            // 
            this.uxMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.activityLogMenuItem});
            this.uxMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.uxMenuStrip.Name = "uxMenuStrip";
            this.uxMenuStrip.Size = new System.Drawing.Size(834, 24);
            this.uxMenuStrip.TabIndex = 0;
            // 
            // activityLogMenuItem
            // 
            this.activityLogMenuItem.Name = "activityLogMenuItem";
            this.activityLogMenuItem.Size = new System.Drawing.Size(83, 20);
            this.activityLogMenuItem.Text = "Activity Log";
            this.activityLogMenuItem.Click += new System.EventHandler(this.activityLogMenuItem_Click);
            // 
            // uxPagePanel
            // 
            this.uxPagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxPagePanel.Location = new System.Drawing.Point(0, 24);
            this.uxPagePanel.Name = "uxPagePanel";
            this.uxPagePanel.Size = new System.Drawing.Size(834, 617);
            this.uxPagePanel.TabIndex = 1;
            // 
            // MainFRM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 641);
            this.Controls.Add(this.uxPagePanel);
            this.Controls.Add(this.uxMenuStrip);
            this.MainMenuStrip = this.uxMenuStrip;
            this.Name = "MainFRM";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MainFRM";
            this.uxMenuStrip.ResumeLayout(false);
            this.uxMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip uxMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem activityLogMenuItem;
        private System.Windows.Forms.Panel uxPagePanel;
    }
}
