// Stand-in for DevExpress WinForms (not the vendor's code).
// Contract: the ribbon side fills this class in; the editors side calls ShowPopup from DropDownButton.
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.XtraBars
{
    public partial class PopupMenu : Component
    {
        public PopupMenu() { }

        public PopupMenu(IContainer container) { container.Add(this); }

        /// <summary>Shows the menu at a point on the screen.</summary>
        public void ShowPopup(Point screenPoint) { }
    }
}
