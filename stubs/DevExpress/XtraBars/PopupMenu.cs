// Stand-in for DevExpress WinForms (not the vendor's code).
// Contract: the ribbon side fills this class in; the editors side calls ShowPopup from DropDownButton.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    /// <summary>A menu of item links that drops down at a point on the screen.</summary>
    public partial class PopupMenu : Component, ISupportInitialize
    {
        ContextMenuStrip menu;

        public PopupMenu() { }

        public PopupMenu(IContainer container) { container.Add(this); }

        public string Name { get; set; }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        /// <summary>Shows the menu at a point on the screen.</summary>
        public void ShowPopup(Point screenPoint)
        {
            if (menu == null)
            {
                menu = new ContextMenuStrip();
                ItemLinks.AddViews(menu.Items);
            }
            menu.Show(screenPoint);
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) menu?.Dispose();
            base.Dispose(disposing);
        }
    }
}
