using System.Windows.Forms;
using TELDEVIA;

namespace TPLSecureFormsApp
{
    public partial class MainFRM
    {
        private ZoneConfigurationPage zonePage;

        /// <summary>
        /// A zone node shows the zone page with that zone; the Zones, Monitor and Classify nodes show
        /// it without a zone, where Add New makes one.
        /// </summary>
        private void ShowZonePage(TreeNode node)
        {
            if (!(node.Tag is NodeType type) || (type != NodeType.Zone && type != NodeType.Zones && type != NodeType.Monitor && type != NodeType.Classify))
                return;
            TreeNode deviceNode = node;
            while (deviceNode.Parent != null)
                deviceNode = deviceNode.Parent;
            if (zonePage == null)
            {
                zonePage = new ZoneConfigurationPage(this, uxDeviceTree, uiManager, loginMgr);
                zonePage.Dock = DockStyle.Fill;
                zonePage.UserPermissions = loginMgr.GetPermissions(loginMgr.CurrentUser) ?? zonePage.UserPermissions;
            }
            uxPagePanel.Controls.Clear();
            uxPagePanel.Controls.Add(zonePage);
            zonePage.InitializePage(deviceNode, node, ipCommunication);
        }

        /// <summary>
        /// Leaving the zone page (another node, or closing) with unsaved changes asks first; answering No
        /// stays on the zone.
        /// </summary>
        private void uxDeviceTree_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (zonePage != null && zonePage.Parent != null && !zonePage.CheckZoneModified())
                e.Cancel = true;
        }

        private void MainFRM_FormClosingZone(object sender, FormClosingEventArgs e)
        {
            if (zonePage != null && zonePage.Parent != null && !zonePage.CheckZoneModified())
                e.Cancel = true;
            else if (zonePage != null)
                zonePage.Closing = true;
        }
    }
}
