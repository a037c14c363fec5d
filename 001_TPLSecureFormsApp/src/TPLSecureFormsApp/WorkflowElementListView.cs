#region

using System;
using System.Windows.Forms;

#endregion

namespace TPLSecureFormsApp
{
    /// <summary>
    ///     List of workflow elements whose sample ID cells (the last column) can be edited in place:
    ///     a click on the cell opens a text box over it; Enter or leaving the box stores the text in
    ///     the cell and raises SampleIdChangeEvent with the edited row selected, Escape drops it.
    /// </summary>
    public class WorkflowElementListView : ListView
    {
        private readonly TextBox editBox = new TextBox();
        private ListViewItem editItem;

        public event EventHandler SampleIdChangeEvent;

        public WorkflowElementListView()
        {
            editBox.Visible = false;
            editBox.BorderStyle = BorderStyle.FixedSingle;
            editBox.KeyDown += editBox_KeyDown;
            editBox.Leave += (sender, e) => EndEdit(true);
            Controls.Add(editBox);
        }

        private int SampleIdColumn => Columns.Count - 1;

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var hit = HitTest(e.Location);
            if ((null != hit.Item) && (null != hit.SubItem) && (hit.Item.SubItems.IndexOf(hit.SubItem) == SampleIdColumn))
                BeginEdit(hit.Item);
        }

        public void BeginEdit(ListViewItem item)
        {
            EndEdit(true);
            editItem = item;
            item.Selected = true;
            var cell = item.SubItems[SampleIdColumn];
            editBox.Bounds = cell.Bounds;
            editBox.Text = cell.Text;
            editBox.Visible = true;
            // Added again while shown, the box stacks in front of the list's own item area (Mono).
            Controls.Remove(editBox);
            Controls.Add(editBox);
            editBox.Focus();
            editBox.SelectAll();
        }

        public void EndEdit(bool accept)
        {
            if (null == editItem)
                return;
            var item = editItem;
            editItem = null;
            editBox.Visible = false;
            if (!accept || (item.SubItems[SampleIdColumn].Text == editBox.Text))
                return;

            item.SubItems[SampleIdColumn].Text = editBox.Text;
            item.Selected = true;
            SampleIdChangeEvent?.Invoke(this, EventArgs.Empty);
        }

        private void editBox_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode != Keys.Enter) && (e.KeyCode != Keys.Escape))
                return;
            EndEdit(e.KeyCode == Keys.Enter);
            e.SuppressKeyPress = true;
            Focus();
        }
    }
}
