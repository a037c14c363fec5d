/*
 * Extends the report viewer in two ways. As each child control is added, its tree is searched for
 * tool strips. The items listed in MainFRM.ToolStripList are inserted next to named existing
 * items, and then the strip is restyled. Separately, RefreshExportOptions uses a
 * ReportExportOptions value to show or hide the PDF, Excel and Word exports and the export and
 * print buttons.
 */
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportViewerToolbarExtension;
using TrakProLiteClassLibrary;
using TELDEVIA.Globals;


namespace TPLSecureFormsApp
{
  /// <summary> Report viewer that adds custom tool strip items and controls which export options are shown. </summary>
  public class ReportViewerExtended : ReportViewer
  {
    /// <summary>
    /// Tool strip items go in before the base class handles the added control.
    /// </summary>
    protected override void OnControlAdded(ControlEventArgs e)
    {
      this.SetToolStripItems(e.Control);
      base.OnControlAdded(e);
    }

    private void SetToolStripItems(Control c)
    {
      // With no definitions every strip is left as it is, its styling included.
      if (MainFRM.ToolStripList == null || MainFRM.ToolStripList.Count == 0) { return; }

      if (c is ToolStrip)
      {
        ToolStripItemCollection items = ((ToolStrip)c).Items;
        int insertItemAt = 0;

        // Each definition looks up its anchor item afresh, so items inserted by earlier
        // definitions do not throw later positions off.
        foreach (ToolStripDefinition tsDef in MainFRM.ToolStripList)
        {
          // IndexOfKey gives -1 when the key is absent. The offset is 0 for Before and +1 for
          // After. For example, a named item at index 3 gives 3 for Before and 4 for After.
          insertItemAt = items.IndexOfKey(tsDef.ReportViewerToolStripControlName) + (tsDef.Position == PositionWithRespectTo.Before ? 0 : 1);
          // If returns -1 it did not find the ReportViewerToolStripControlName in the toolstrip items
          if (items.ContainsKey(tsDef.ReportViewerToolStripControlName))
          {
            if (tsDef.ToolStripControl is Control)
            {
              // A plain control is wrapped in a host so that it can join the item collection.
              items.Insert(insertItemAt, new ToolStripControlHost((Control)tsDef.ToolStripControl));
            }
            else
            {
              items.Insert(insertItemAt, (tsDef.ToolStripControl as ToolStripItem));
            }
            // The new item, or the host around it, takes the definition's own name.
            items[insertItemAt].Name = tsDef.ToolStripControlName;
          }
        }
        ((ToolStrip)c).AutoSize = false;
        ((ToolStrip)c).Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        ((ToolStrip)c).Dock = DockStyle.None;
        ((ToolStrip)c).ImageScalingSize = new System.Drawing.Size(20, 20);
        ((ToolStrip)c).Margin = new Padding(1);
        ((ToolStrip)c).Name = "ReportViewerToolStrip";
        ((ToolStrip)c).Padding = new Padding(0, 0, 2, 0);
        return;

      }
      else
      {
        // This is not a tool strip, so its children are searched in turn. A tool strip's own
        // children are never searched, because the branch above returns.
        for (int i = 0; i < c.Controls.Count; i++)
        {
          SetToolStripItems(c.Controls[i]);
        }
      }
    }

    public void RefreshExportOptions(ReportExportOptions exOpt)
    {
      foreach (RenderingExtension re in this.LocalReport.ListRenderingExtensions())
      {
        if (re.Name == ReportViewerExtensions.PDF)
        {
          // Visibility is set through reflection on the extension's non-public m_isVisible field.
          // Extensions other than these three keep their current setting.
          re.GetType().GetField("m_isVisible", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(re, exOpt.PDF);
        }
        else if (re.Name == ReportViewerExtensions.Excel)
        {
          re.GetType().GetField("m_isVisible", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(re, exOpt.Excel);
        }
        else if (re.Name == ReportViewerExtensions.Word)
        {
          re.GetType().GetField("m_isVisible", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(re, exOpt.Word);
        }

      }

      // The export button shows whenever AnyExport returns true.
      this.ShowExportButton = exOpt.AnyExport();
      this.ShowPrintButton = exOpt.Print;
    }


  }
}
