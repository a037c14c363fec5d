using System.Windows.Forms;
using TELDEVIA;

namespace TPLSecureFormsApp
{
    public partial class MainFRM
    {
        private InstrumentUserConfigurationPage userPage;

        /// <summary>
        /// The users page for the instrument's Users node or one of its user nodes, with what the
        /// signed-in account may do.
        /// </summary>
        private void ShowUserPage(TreeNode node)
        {
            if (!NodeType.Users.Equals(node.Tag) && !NodeType.User.Equals(node.Tag))
                return;
            if (userPage == null)
                userPage = new InstrumentUserConfigurationPage(this, uxDeviceTree, uiManager, loginMgr) { Dock = DockStyle.Fill };
            userPage.UserPermissions = loginMgr.GetPermissions(loginMgr.CurrentUser) ?? new TELDEVIA.Globals.UserPermissions();
            uxPagePanel.Controls.Clear();
            uxPagePanel.Controls.Add(userPage);
            TreeNode deviceNode = node;
            while (deviceNode.Parent != null)
                deviceNode = deviceNode.Parent;
            userPage.InitializePage(deviceNode, node);
        }

        /// <summary>
        /// An unsaved edit on the users page is kept (the selection or the exit cancelled) unless
        /// the user agrees to discard it.
        /// </summary>
        private void uxDeviceTree_BeforeSelectUser(object sender, TreeViewCancelEventArgs e)
        {
            if (userPage != null && userPage.Parent != null && !userPage.CheckUserModified())
                e.Cancel = true;
        }

        private void MainFRM_FormClosingUser(object sender, FormClosingEventArgs e)
        {
            if (userPage != null && userPage.Parent != null && !userPage.CheckUserModified())
                e.Cancel = true;
            else if (userPage != null)
                userPage.Closing = true;
        }
    }
}
