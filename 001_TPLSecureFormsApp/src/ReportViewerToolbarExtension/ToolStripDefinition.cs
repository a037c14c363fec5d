/*
 * Describes one extra toolbar item for a report viewer tool strip. It holds the item's component,
 * its name, a position and the name of a report viewer tool strip control, and pairs all four in a
 * single object.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ReportViewerToolbarExtension
{
    public class ToolStripDefinition
    {
        private Component toolStripControl;
        private string toolStripControlName;
        private ToolStripPosition position;
        private string reportViewerToolStripControlName;

        /// <summary>
        /// Assigns each argument through its public property, with no validation, so null names or
        /// components are stored as given.
        /// </summary>
        public ToolStripDefinition(Component c, string name, ToolStripPosition pos, string reportViewerCtrl)
        {
            ToolStripControl = c;
            ToolStripControlName = name;
            Position = pos;
            ReportViewerToolStripControlName = reportViewerCtrl;
        }

        public Component ToolStripControl { get => toolStripControl; set => toolStripControl = value; }
        public string ToolStripControlName { get => toolStripControlName; set => toolStripControlName = value; }
        public ToolStripPosition Position { get => position; set => position = value; }
        public string ReportViewerToolStripControlName { get => reportViewerToolStripControlName; set => reportViewerToolStripControlName = value; }
    }
}
