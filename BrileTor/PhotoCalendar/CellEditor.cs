/*
 * Edits a cell's text in a borderless TextBox placed over the cell's rectangle and styled with the
 * cell's font. Pressing Enter or Escape takes the box off the grid and writes its text back into
 * the cell's Value.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrileTor.PhotoCalendar
{
    [ToolboxItem(false)]
    public class CellEditor : System.Windows.Forms.TextBox
    {
        private GridControl gridCtrl = null;
        private Cell selectedCell = null;

        public CellEditor(GridControl gridCtrl, Cell selectedCell, Rectangle rect)
        {
            this.gridCtrl = gridCtrl;
            this.selectedCell = selectedCell;
            // TextHeight is taken in pixels, so the editor's text matches the cell's drawn size.
            this.Font = new Font(selectedCell.FontName, (float)selectedCell.TextHeight, selectedCell.FontStyle, GraphicsUnit.Pixel);
            this.AutoSize = false;
            this.BorderStyle = BorderStyle.None;
            this.Bounds = rect;
            this.Text = selectedCell.Value.ToString();
            this.HideSelection = true;
            this.KeyDown +=new KeyEventHandler(CellEditor_KeyDown);
        }

        private void CellEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                // Escape commits the text too, exactly as Enter does.
                EndEditing();
            }
        }

        private void EndEditing()
        {
            // Removing itself from gridCtrl.Controls means the editor is expected to have been
            // added there.
            this.gridCtrl.Controls.Remove(this);
            selectedCell.Value = this.Text;
        }

    }
}
