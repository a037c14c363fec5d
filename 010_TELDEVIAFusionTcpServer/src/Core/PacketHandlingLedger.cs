/*
 * A tree of command handlers: each node holds protocols and named subgroups, and every lookup
 * searches a node's own protocols before recursing depth-first into its subgroups in insertion
 * order. TcpServer uses it to find the protocol for a command and to answer help requests by group
 * or command name. All name comparisons ignore case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELDEVIA.Fusion.TcpServer.Args;

namespace TELDEVIA.Fusion.TcpServer.Core
{
    public class PacketHandlingLedger
    {
        /// <summary>
        /// The group name can be set to anything you want it to be.  This groupname will take priority over any subGroup names.
        /// </summary>
        public string GroupName = string.Empty;

        /// <summary>
        /// All of the protocols (what will eventually handle the TCP message)
        /// may be handled locally in this group.
        /// </summary>
        public List<TcpIncomingPacketProtocol> Protocols = new List<TcpIncomingPacketProtocol>();

        /// <summary>
        /// If this group is insufficent, we can add subGroups (that will ALSO handle protocols.)
        /// </summary>
        public List<PacketHandlingLedger> SubGroups = new List<PacketHandlingLedger>();

        /// <summary>
        /// Returns the first direct child whose name matches; deeper levels are not searched.
        /// </summary>
        public PacketHandlingLedger GetSubGroup(string name)
        {
            return SubGroups.FirstOrDefault(x => x.GroupName.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Creates the direct child on first use, so repeated calls with the same name share one
        /// subgroup.
        /// </summary>
        public void AddToGroup(string groupName, TcpIncomingPacketProtocol protocol)
        {
            var group = GetSubGroup(groupName);
            if (group == null)
            {
                group = new PacketHandlingLedger { GroupName = groupName };
                SubGroups.Add(group);
            }

            group.Protocols.Add(protocol);
        }

        /// <summary>
        /// Match order: this group's own name returns its menu, then a command of a local protocol
        /// returns that protocol's help, then each subgroup is tried. On the root, whose name is
        /// empty by default, a plain help with no payload returns the root menu.
        /// </summary>
        public bool TryGetHelpResponse(string groupName, out string helpMenu)
        {
            if (groupName.Equals(GroupName, StringComparison.OrdinalIgnoreCase))
            {
                helpMenu = BuildHelpMenu();
                return true;
            }

            foreach (var protocol in Protocols)
            {
                foreach (var command in protocol.Commands)
                {
                    if (command.Equals(groupName, StringComparison.OrdinalIgnoreCase))
                    {
                        helpMenu = protocol.GetHelpText(command);
                        return true;
                    }
                }
            }

            foreach (var ledger in SubGroups)
            {
                if (ledger.TryGetHelpResponse(groupName, out helpMenu))
                {
                    return true;
                }
            }

            // When false is returned, TcpServer sends its not-recognized message instead of this
            // text.
            helpMenu = "ERROR";
            return false;
        }

        /// <summary>
        /// The first responsible protocol wins, local protocols before subgroups, so a command
        /// registered twice goes to whichever is found first.
        /// </summary>
        public bool TryGetPacketHandler(TcpMessage message, out TcpIncomingPacketProtocol protocol)
        {
            foreach (var prot in Protocols)
            {
                if (prot.IsResponsibleFor(message.Command))
                {
                    protocol = prot;
                    return true;
                }
            }

            foreach (var group in SubGroups)
            {
                if (group.TryGetPacketHandler(message, out protocol))
                {
                    return true;
                }
            }

            protocol = null;
            return false;
        }

        /// <summary>
        /// Lists this group's name, each command of its own protocols, then each subgroup's name
        /// followed by *; a subgroup's commands appear only when help is asked for that subgroup.
        /// </summary>
        private string BuildHelpMenu()
        {
            var s = new System.Text.StringBuilder(1000);
            s.Append("\r\n");
            s.Append("Help Menu: ");
            s.Append(GroupName);
            s.Append("\r\n");

            foreach (var protocol in Protocols)
            {
                foreach (var command in protocol.Commands)
                {
                    s.Append(command);
                    s.Append("\r\n");
                }
            }

            s.Append("\r\n");

            foreach (var ledger in SubGroups)
            {
                s.Append(ledger.GroupName);
                s.Append("*");
                s.Append("\r\n");
            }

            return s.ToString();
        }
    }
}
