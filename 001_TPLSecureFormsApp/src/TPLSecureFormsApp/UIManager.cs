using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TELDEVIA;
using TELDEVIA.CC.Core.DataModels.Modbus;
using TELDEVIA.CC.Core.Interfaces;
using TELDEVIA.Fusion.Security.Accounts;
using TrakProLiteClassLibrary;

namespace TPLSecureFormsApp
{
    /// <summary>
    /// Builds the instrument tree: a device node (Tag = the instrument) with its users, its zones
    /// under Monitor and Classify nodes with their locations, and its workflow. Every other node's
    /// Tag is its NodeType.
    /// </summary>
    public class UIManager
    {
        public TreeNode AddDeviceNode(TreeView treeView, IInstrument device)
        {
            TreeNode deviceNode = treeView.Nodes.Add(device.Name);
            deviceNode.Tag = device;

            foreach (UserAccount user in device.Users)
            {
                GetUserNode(deviceNode, user.Name, true);
            }
            foreach (JsonZone zone in device.Zones.GetValid())
            {
                AddZoneAndLocationNodes(deviceNode, zone, device.Locations.GetAllFromZone(zone.ZoneId));
            }
            if (device.HasWorkflows)
            {
                GetChildNode(deviceNode, "Workflow", NodeType.Workflow, true);
            }
            deviceNode.ExpandAll();
            return deviceNode;
        }

        /// <summary>
        /// The node of the user userName under the device's Users node; made when create is true,
        /// otherwise null when there is none.
        /// </summary>
        public TreeNode GetUserNode(TreeNode device, string userName, bool create)
        {
            TreeNode usersNode = GetChildNode(device, "Users", NodeType.Users, create);
            if (usersNode == null)
                return null;

            TreeNode userNode = usersNode.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == userName);
            if (userNode == null && create)
            {
                userNode = usersNode.Nodes.Add(userName);
                userNode.Tag = NodeType.User;
            }
            return userNode;
        }

        /// <summary>
        /// Adds the zone's node, under the Monitor or Classify node by its type, with a node for
        /// each of its locations; returns the zone's node.
        /// </summary>
        public TreeNode AddZoneAndLocationNodes(TreeNode device, JsonZone zone, List<ILocation> locs)
        {
            TreeNode zonesNode = GetConfigZoneParentNode(device.TreeView, device, true);
            TreeNode parentNode = zone.ZoneType == ZoneType.ZoneType_Classify
                ? GetConfigClassifyNode(device.TreeView, zonesNode, true)
                : GetConfigMonitorNode(device.TreeView, zonesNode, true);

            TreeNode zoneNode = parentNode.Nodes.Add(zone.Name);
            zoneNode.Tag = NodeType.Zone;
            foreach (ILocation loc in locs)
            {
                zoneNode.Nodes.Add(loc.Name, loc.Name).Tag = NodeType.LOCATION;
            }
            return zoneNode;
        }

        public TreeNode GetConfigZoneParentNode(TreeView treeView, TreeNode device, bool create)
        {
            return GetChildNode(device, "Zones", NodeType.Zones, create);
        }

        public TreeNode GetConfigMonitorNode(TreeView treeView, TreeNode parent, bool create)
        {
            return GetChildNode(parent, "Monitor", NodeType.Monitor, create);
        }

        public TreeNode GetConfigClassifyNode(TreeView treeView, TreeNode parent, bool create)
        {
            return GetChildNode(parent, TELDEVIAStrings.ClassifyNode, NodeType.Classify, create);
        }

        private static TreeNode GetChildNode(TreeNode parent, string text, NodeType type, bool create)
        {
            TreeNode node = parent.Nodes.Cast<TreeNode>().FirstOrDefault(n => type.Equals(n.Tag));
            if (node == null && create)
            {
                node = parent.Nodes.Add(text);
                node.Tag = type;
            }
            return node;
        }
    }
}
