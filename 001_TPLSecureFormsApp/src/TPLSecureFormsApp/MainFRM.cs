using System;
using System.Configuration;
using System.Windows.Forms;

namespace TPLSecureFormsApp
{
    public partial class MainFRM : Form
    {
        private TELDEVIALoginManager loginMgr = null;

        public MainFRM(TELDEVIALoginManager loginMgr)
        {
            InitializeComponent();
            this.loginMgr = loginMgr;
            this.Text = Properties.Resources.application;
            this.activityLogMenuItem.Text = Properties.Resources.T_Activity_Log;
        }

        /// <summary>
        /// Setting UseActiveDirectory of App.config: passwords are then checked against the domain.
        /// Off unless it says true.
        /// </summary>
        public bool UseActiveDirectory
        {
            get
            {
                bool use;
                return bool.TryParse(ConfigurationManager.AppSettings["UseActiveDirectory"], out use) && use;
            }
        }

        private void activityLogMenuItem_Click(object sender, EventArgs e)
        {
            LogPage logPage = new LogPage(loginMgr);
            logPage.Dock = DockStyle.Fill;
            uxPagePanel.Controls.Clear();
            uxPagePanel.Controls.Add(logPage);
            logPage.InitializePage();
        }
    }
}
