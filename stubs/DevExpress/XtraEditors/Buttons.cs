// Stand-in for DevExpress WinForms (not the vendor's code): buttons and the user control base, on
// WinForms Button, CheckBox and UserControl.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl { }

    public class SimpleButton : Button
    {
        private static readonly ToolTip Tips = new ToolTip();
        private SuperToolTip superTip;

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public object MenuManager { get; set; }
        public object StyleController { get; set; }

        public bool AllowFocus
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); }
        }

        /// <summary>Shown as a plain tool tip, one line per item.</summary>
        public SuperToolTip SuperTip
        {
            get { return superTip; }
            set
            {
                superTip = value;
                Tips.SetToolTip(this, value == null ? null : value.ToString());
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Appearance.ApplyTo(this);
        }
    }

    /// <summary>A button with an arrow at its right end: the arrow drops down DropDownControl, the rest raises Click.</summary>
    public class DropDownButton : SimpleButton
    {
        private const int ArrowWidth = 16;
        private bool pressedOnArrow;

        public PopupMenu DropDownControl { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            pressedOnArrow = DropDownControl != null && e.X >= Width - ArrowWidth;
            base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (pressedOnArrow) DropDownControl.ShowPopup(PointToScreen(new Point(0, Height)));
            else base.OnClick(e);
            pressedOnArrow = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = Width - ArrowWidth + 4, y = Height / 2 - 2;
            e.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x, y), new Point(x + 8, y), new Point(x + 4, y + 4) });
        }
    }

    /// <summary>A toggle button. Click is raised before the toggle, so handlers read the state the click changes.</summary>
    public class CheckButton : CheckBox
    {
        public CheckButton()
        {
            Appearance = System.Windows.Forms.Appearance.Button;
            AutoCheck = false;
            TextAlign = ContentAlignment.MiddleCenter;
        }

        public object StyleController { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Checked = !Checked;
        }
    }
}
