namespace TPLSecureFormsApp {
    partial class LoginFRM {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginFRM));
            this.userLBL = new System.Windows.Forms.Label();
            this.passwordLBL = new System.Windows.Forms.Label();
            this.usernameTB = new System.Windows.Forms.TextBox();
            this.passwordTB = new System.Windows.Forms.TextBox();
            this.okBTN = new System.Windows.Forms.Button();
            this.cancelBTN = new System.Windows.Forms.Button();
            this.userId_label = new System.Windows.Forms.Label();
            this.req_userId = new System.Windows.Forms.Label();
            this.userId_textbox = new System.Windows.Forms.TextBox();
            this.toolTip_userId = new System.Windows.Forms.ToolTip(this.components);
            this.tooltipPos = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // userLBL
            // 
            resources.ApplyResources(this.userLBL, "userLBL");
            this.userLBL.Name = "userLBL";
            // 
            // passwordLBL
            // 
            resources.ApplyResources(this.passwordLBL, "passwordLBL");
            this.passwordLBL.Name = "passwordLBL";
            // 
            // usernameTB
            // 
            resources.ApplyResources(this.usernameTB, "usernameTB");
            this.usernameTB.Name = "usernameTB";
            this.usernameTB.Leave += new System.EventHandler(this.usernameTB_Leave);
            // 
            // passwordTB
            // 
            resources.ApplyResources(this.passwordTB, "passwordTB");
            this.passwordTB.Name = "passwordTB";
            this.passwordTB.UseSystemPasswordChar = true;
            // 
            // okBTN
            // 
            this.okBTN.BackColor = System.Drawing.SystemColors.Control;
            this.okBTN.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okBTN, "okBTN");
            this.okBTN.Name = "okBTN";
            this.okBTN.UseVisualStyleBackColor = false;
            // 
            // cancelBTN
            // 
            this.cancelBTN.BackColor = System.Drawing.SystemColors.Control;
            this.cancelBTN.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelBTN, "cancelBTN");
            this.cancelBTN.Name = "cancelBTN";
            this.cancelBTN.UseVisualStyleBackColor = false;
            // 
            // userId_label
            // 
            resources.ApplyResources(this.userId_label, "userId_label");
            this.userId_label.Name = "userId_label";
            // 
            // req_userId
            // 
            resources.ApplyResources(this.req_userId, "req_userId");
            this.req_userId.ForeColor = System.Drawing.Color.Red;
            this.req_userId.Name = "req_userId";
            // 
            // userId_textbox
            // 
            resources.ApplyResources(this.userId_textbox, "userId_textbox");
            this.userId_textbox.Name = "userId_textbox";
            // 
            // tooltipPos
            // 
            resources.ApplyResources(this.tooltipPos, "tooltipPos");
            this.tooltipPos.Name = "tooltipPos";
            // 
            // LoginFRM
            // 
            this.AcceptButton = this.okBTN;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.tooltipPos);
            this.Controls.Add(this.userId_textbox);
            this.Controls.Add(this.req_userId);
            this.Controls.Add(this.userId_label);
            this.Controls.Add(this.cancelBTN);
            this.Controls.Add(this.okBTN);
            this.Controls.Add(this.passwordTB);
            this.Controls.Add(this.usernameTB);
            this.Controls.Add(this.passwordLBL);
            this.Controls.Add(this.userLBL);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginFRM";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoginFRM_FormClosing);
            this.Load += new System.EventHandler(this.LoginFRM_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label userLBL;
        private System.Windows.Forms.Label passwordLBL;
        protected internal System.Windows.Forms.TextBox passwordTB;
        protected internal System.Windows.Forms.TextBox usernameTB;
        private System.Windows.Forms.Button okBTN;
        protected internal System.Windows.Forms.Button cancelBTN;
        public bool cancel;
        private System.Windows.Forms.Label userId_label;
        private System.Windows.Forms.Label req_userId;
        private System.Windows.Forms.TextBox userId_textbox;
        private System.Windows.Forms.ToolTip toolTip_userId;
        private System.Windows.Forms.Label tooltipPos;
    }
}
