using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DXWindowsApplication2
{
    /// <summary>
    /// The check-all box in a grid column's header: the header is painted with a checkbox, and a
    /// click on that header sets the column in every row.
    /// </summary>
    static class DevControlHelper
    {
        /// <summary>
        /// When the click that is being handled fell on the header of the column bound to field,
        /// every row's field becomes !currentStatus and true is returned; otherwise nothing changes
        /// and false is returned.
        /// </summary>
        public static bool ClickGridCheckBox(GridView view, string field, bool currentStatus)
        {
            Point pt = view.GridControl.PointToClient(Control.MousePosition);
            GridHitInfo info = view.CalcHitInfo(pt);
            if (!info.InColumn || info.Column.FieldName != field)
                return false;
            for (int i = 0; i < view.RowCount; i++)
                view.SetRowCellValue(i, field, !currentStatus);
            return true;
        }

        /// <summary>
        /// Draws a checkbox in the middle of the header, checked when status is true.
        /// </summary>
        public static void DrawCheckBox(ColumnHeaderCustomDrawEventArgs e, bool status)
        {
            int size = 13;
            Rectangle r = new Rectangle(e.Bounds.X + (e.Bounds.Width - size) / 2, e.Bounds.Y + (e.Bounds.Height - size) / 2, size, size);
            ControlPaint.DrawCheckBox(e.Graphics, r, status ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
        }
    }
}
