namespace TPLSecureFormsApp
{
    partial class InstrumentUserConfigurationPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.uxCreateUser = new System.Windows.Forms.Button();
            this.uxUserProfile = new System.Windows.Forms.GroupBox();
            this.labelRoles = new System.Windows.Forms.Label();
            this.uxConfirmPassword = new System.Windows.Forms.TextBox();
            this.comboBoxRoles = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.uxAccountEnabled = new System.Windows.Forms.CheckBox();
            this.uxPassword = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.uxUserName = new System.Windows.Forms.TextBox();
            this.uxDeviceName = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label43 = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonDeleteUser = new System.Windows.Forms.Button();
            this.buttonAddUser = new System.Windows.Forms.Button();
            this.buttonImportTPLSUsers = new System.Windows.Forms.Button();
            this.uxUserProfile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // uxCreateUser
            // 
            this.uxCreateUser.Location = new System.Drawing.Point(-119, -104);
            this.uxCreateUser.Margin = new System.Windows.Forms.Padding(2);
            this.uxCreateUser.Name = "uxCreateUser";
            this.uxCreateUser.Size = new System.Drawing.Size(106, 39);
            this.uxCreateUser.TabIndex = 28;
            this.uxCreateUser.Text = "Create New User";
            this.uxCreateUser.UseVisualStyleBackColor = true;
            // 
            // uxUserProfile
            // 
            this.uxUserProfile.Controls.Add(this.labelRoles);
            this.uxUserProfile.Controls.Add(this.uxConfirmPassword);
            this.uxUserProfile.Controls.Add(this.comboBoxRoles);
            this.uxUserProfile.Controls.Add(this.label13);
            this.uxUserProfile.Controls.Add(this.uxAccountEnabled);
            this.uxUserProfile.Controls.Add(this.uxPassword);
            this.uxUserProfile.Controls.Add(this.label2);
            this.uxUserProfile.Location = new System.Drawing.Point(132, 180);
            this.uxUserProfile.Margin = new System.Windows.Forms.Padding(2);
            this.uxUserProfile.Name = "uxUserProfile";
            this.uxUserProfile.Padding = new System.Windows.Forms.Padding(2);
            this.uxUserProfile.Size = new System.Drawing.Size(321, 226);
            this.uxUserProfile.TabIndex = 30;
            this.uxUserProfile.TabStop = false;
            this.uxUserProfile.Text = "User Profile";
            // 
            // labelRoles
            // 
            this.labelRoles.AutoSize = true;
            this.labelRoles.Location = new System.Drawing.Point(45, 142);
            this.labelRoles.Name = "labelRoles";
            this.labelRoles.Size = new System.Drawing.Size(32, 13);
            this.labelRoles.TabIndex = 35;
            this.labelRoles.Text = "Role:";
            // 
            // uxConfirmPassword
            // 
            this.uxConfirmPassword.Location = new System.Drawing.Point(48, 103);
            this.uxConfirmPassword.Margin = new System.Windows.Forms.Padding(2);
            this.uxConfirmPassword.MaxLength = 16;
            this.uxConfirmPassword.Name = "uxConfirmPassword";
            this.uxConfirmPassword.PasswordChar = '*';
            this.uxConfirmPassword.Size = new System.Drawing.Size(220, 20);
            this.uxConfirmPassword.TabIndex = 4;
            this.uxConfirmPassword.UseSystemPasswordChar = true;
            this.uxConfirmPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uxPassword_KeyDown);
            // 
            // comboBoxRoles
            // 
            this.comboBoxRoles.FormattingEnabled = true;
            this.comboBoxRoles.ItemHeight = 13;
            this.comboBoxRoles.Location = new System.Drawing.Point(48, 159);
            this.comboBoxRoles.Name = "comboBoxRoles";
            this.comboBoxRoles.Size = new System.Drawing.Size(220, 21);
            this.comboBoxRoles.TabIndex = 5;
            this.comboBoxRoles.Text = "Operator";
            this.comboBoxRoles.SelectedIndexChanged += new System.EventHandler(this.comboBoxRoles_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(45, 86);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(94, 13);
            this.label13.TabIndex = 30;
            this.label13.Text = "Confirm Password:";
            // 
            // uxAccountEnabled
            // 
            this.uxAccountEnabled.AutoSize = true;
            this.uxAccountEnabled.Location = new System.Drawing.Point(195, 193);
            this.uxAccountEnabled.Margin = new System.Windows.Forms.Padding(2);
            this.uxAccountEnabled.Name = "uxAccountEnabled";
            this.uxAccountEnabled.Size = new System.Drawing.Size(108, 17);
            this.uxAccountEnabled.TabIndex = 7;
            this.uxAccountEnabled.Text = "Account Enabled";
            this.uxAccountEnabled.UseVisualStyleBackColor = true;
            this.uxAccountEnabled.Visible = false;
            this.uxAccountEnabled.CheckedChanged += new System.EventHandler(this.uxAccountEnabled_CheckedChanged);
            // 
            // uxPassword
            // 
            this.uxPassword.Location = new System.Drawing.Point(48, 50);
            this.uxPassword.Margin = new System.Windows.Forms.Padding(2);
            this.uxPassword.MaxLength = 16;
            this.uxPassword.Name = "uxPassword";
            this.uxPassword.PasswordChar = '*';
            this.uxPassword.Size = new System.Drawing.Size(220, 20);
            this.uxPassword.TabIndex = 3;
            this.uxPassword.UseSystemPasswordChar = true;
            this.uxPassword.TextChanged += new System.EventHandler(this.uxPassword_TextChanged);
            this.uxPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uxPassword_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(45, 33);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Password:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(129, 100);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "User Name:";
            // 
            // uxUserName
            // 
            this.uxUserName.Location = new System.Drawing.Point(132, 117);
            this.uxUserName.Margin = new System.Windows.Forms.Padding(2);
            this.uxUserName.MaxLength = 32;
            this.uxUserName.Name = "uxUserName";
            this.uxUserName.Size = new System.Drawing.Size(181, 20);
            this.uxUserName.TabIndex = 2;
            this.uxUserName.TextChanged += new System.EventHandler(this.uxUserName_TextChanged);
            // 
            // uxDeviceName
            // 
            this.uxDeviceName.Location = new System.Drawing.Point(132, 55);
            this.uxDeviceName.Name = "uxDeviceName";
            this.uxDeviceName.ReadOnly = true;
            this.uxDeviceName.Size = new System.Drawing.Size(181, 20);
            this.uxDeviceName.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::TPLSecureFormsApp.Properties.Resources.Profile;
            this.pictureBox1.Location = new System.Drawing.Point(40, 25);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(50, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 36;
            this.pictureBox1.TabStop = false;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new System.Drawing.Point(129, 38);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(51, 13);
            this.label43.TabIndex = 32;
            this.label43.Text = "Device:";
            // 
            // buttonSave
            // 
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSave.Enabled = false;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonSave.Location = new System.Drawing.Point(617, 109);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(115, 35);
            this.buttonSave.TabIndex = 10;
            this.buttonSave.Text = "Save Changes";
            this.buttonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonDeleteUser
            // 
            this.buttonDeleteUser.Image = global::TPLSecureFormsApp.Properties.Resources.Delete1;
            this.buttonDeleteUser.Location = new System.Drawing.Point(338, 109);
            this.buttonDeleteUser.Name = "buttonDeleteUser";
            this.buttonDeleteUser.Size = new System.Drawing.Size(115, 35);
            this.buttonDeleteUser.TabIndex = 8;
            this.buttonDeleteUser.Text = "Delete ";
            this.buttonDeleteUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDeleteUser.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonDeleteUser.UseVisualStyleBackColor = true;
            this.buttonDeleteUser.Click += new System.EventHandler(this.buttonDeleteUser_Click);
            // 
            // buttonAddUser
            // 
            this.buttonAddUser.Image = global::TPLSecureFormsApp.Properties.Resources.AddCircle;
            this.buttonAddUser.Location = new System.Drawing.Point(477, 109);
            this.buttonAddUser.Name = "buttonAddUser";
            this.buttonAddUser.Size = new System.Drawing.Size(115, 35);
            this.buttonAddUser.TabIndex = 9;
            this.buttonAddUser.Text = "Add New";
            this.buttonAddUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAddUser.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAddUser.UseVisualStyleBackColor = true;
            this.buttonAddUser.Click += new System.EventHandler(this.buttonAddUser_Click);
            // 
            // buttonImportTPLSUsers
            // 
            this.buttonImportTPLSUsers.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonImportTPLSUsers.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonImportTPLSUsers.Location = new System.Drawing.Point(477, 184);
            this.buttonImportTPLSUsers.Name = "buttonImportTPLSUsers";
            this.buttonImportTPLSUsers.Size = new System.Drawing.Size(115, 35);
            this.buttonImportTPLSUsers.TabIndex = 37;
            this.buttonImportTPLSUsers.Text = "Import TPLS Users";
            this.buttonImportTPLSUsers.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.buttonImportTPLSUsers.UseVisualStyleBackColor = true;
            this.buttonImportTPLSUsers.Click += new System.EventHandler(this.buttonImportTPLSUsers_Click);
            // 
            // InstrumentUserConfigurationPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonImportTPLSUsers);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonDeleteUser);
            this.Controls.Add(this.buttonAddUser);
            this.Controls.Add(this.uxDeviceName);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label43);
            this.Controls.Add(this.uxUserProfile);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uxUserName);
            this.Controls.Add(this.uxCreateUser);
            this.Name = "InstrumentUserConfigurationPage";
            this.Size = new System.Drawing.Size(761, 452);
            this.uxUserProfile.ResumeLayout(false);
            this.uxUserProfile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Button uxCreateUser;
        private System.Windows.Forms.GroupBox uxUserProfile;
        private System.Windows.Forms.Label labelRoles;
        private System.Windows.Forms.TextBox uxConfirmPassword;
        private System.Windows.Forms.ComboBox comboBoxRoles;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox uxAccountEnabled;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox uxUserName;
        private System.Windows.Forms.TextBox uxPassword;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox uxDeviceName;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonDeleteUser;
        private System.Windows.Forms.Button buttonAddUser;
        private System.Windows.Forms.Button buttonImportTPLSUsers;
    }
}
