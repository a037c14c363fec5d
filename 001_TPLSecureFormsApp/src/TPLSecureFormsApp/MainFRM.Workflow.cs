using System.Windows.Forms;
using TELDEVIA;

namespace TPLSecureFormsApp
{
    public partial class MainFRM
    {
        private WorkflowConfigurationPage workflowPage;

        /// <summary>
        /// The instrument's Workflow node shows the workflow page with the instrument's workflow.
        /// </summary>
        private void ShowWorkflowPage(TreeNode node)
        {
            if (!NodeType.Workflow.Equals(node.Tag))
                return;
            TreeNode deviceNode = node;
            while (deviceNode.Parent != null)
                deviceNode = deviceNode.Parent;
            if (workflowPage == null)
                workflowPage = new WorkflowConfigurationPage(this, uxDeviceTree, uiManager, loginMgr) { Dock = DockStyle.Fill };
            uxPagePanel.Controls.Clear();
            uxPagePanel.Controls.Add(workflowPage);
            workflowPage.InitializePage(deviceNode, node);
        }

        /// <summary>
        /// Leaving the workflow page, or closing the program on it, with unsaved changes asks
        /// first; answering No stays on the page.
        /// </summary>
        private void uxDeviceTree_BeforeSelectWorkflow(object sender, TreeViewCancelEventArgs e)
        {
            if (workflowPage != null && workflowPage.Parent != null && !workflowPage.CheckWorkflowModified())
                e.Cancel = true;
        }

        private void MainFRM_FormClosingWorkflow(object sender, FormClosingEventArgs e)
        {
            if (workflowPage != null && workflowPage.Parent != null && !workflowPage.CheckWorkflowModified())
                e.Cancel = true;
            else if (workflowPage != null)
                workflowPage.Closing = true;
        }
    }
}
