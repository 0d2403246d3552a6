// Stand-in for DevExpress WinForms (not the vendor's code): a tab control on WinForms' TabControl.
// TabPages holds every page, hidden ones included (indexes count them); the WinForms tabs show the
// visible ones. Headers carry a close button that raises CloseButtonClick for that page, selected first.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public enum ClosePageButtonShowMode { Default, InAllTabPageHeaders }

    [Flags]
    public enum TabButtons { None = 0, Prev = 1, Next = 2, Close = 4 }

    /// <summary>
    /// This stub's args carry no pages, while DevExpress's TabPageChangedEventArgs gives the
    /// previous and the new page (PrevPage, Page).
    /// </summary>
    public class TabPageChangedEventArgs : EventArgs { }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabPage : TabPage
    {
        bool pageVisible = true;

        internal XtraTabControl Owner { get; set; }

        /// <summary>Whether the page has a tab; a hidden page stays in TabPages.</summary>
        public bool PageVisible
        {
            get { return pageVisible; }
            set { pageVisible = value; Owner?.SyncTabs(); }
        }
    }

    public class XtraTabPageCollection
    {
        readonly XtraTabControl owner;

        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }

        internal List<XtraTabPage> Pages { get; } = new List<XtraTabPage>();

        public int Count { get { return Pages.Count; } }

        public XtraTabPage this[int index] { get { return Pages[index]; } }

        public XtraTabPage Add(XtraTabPage page)
        {
            page.Owner = owner;
            Pages.Add(page);
            owner.SyncTabs();
            return page;
        }

        public void Remove(XtraTabPage page)
        {
            if (!Pages.Remove(page)) return;
            page.Owner = null;
            owner.SyncTabs();
        }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        const int CloseWidth = 14;
        XtraTabPage lastSelected;
        bool syncing;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            DrawMode = TabDrawMode.OwnerDrawFixed;
            Padding = new Point(CloseWidth, 3);
        }

        public new AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>Border style of the editors' kind (DevExpress.XtraEditors.Controls.BorderStyles); kept only.</summary>
        public object BorderStyle { get; set; }

        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public TabButtons HeaderButtons { get; set; }
        public ImageCollection Images { get; set; }
        public new XtraTabPageCollection TabPages { get; }

        /// <summary>
        /// This stub has no setter, unlike DevExpress, where setting SelectedTabPage selects that
        /// page.
        /// </summary>
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
        }

        /// <summary>Index of the selected page in TabPages, hidden pages counted; -1 when none.</summary>
        public int SelectedTabPageIndex
        {
            get { return TabPages.Pages.IndexOf(SelectedTabPage); }
            set
            {
                if (value >= 0 && value < TabPages.Count && TabPages[value].PageVisible) SelectedTab = TabPages[value];
                CheckSelection();
            }
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        /// <summary>Raised when a page's close button is clicked; that page is then the selected one.</summary>
        public event EventHandler CloseButtonClick;

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>Shows a tab for each visible page, in order.</summary>
        internal void SyncTabs()
        {
            List<TabPage> wanted = TabPages.Pages.Where(p => p.PageVisible).Cast<TabPage>().ToList();
            syncing = true;
            foreach (TabPage page in base.TabPages.Cast<TabPage>().Except(wanted).ToList()) base.TabPages.Remove(page);
            for (int i = 0; i < wanted.Count; i++)
                if (i >= base.TabPages.Count || base.TabPages[i] != wanted[i]) base.TabPages.Insert(i, wanted[i]);
            syncing = false;
            CheckSelection();
        }

        /// <summary>Raises SelectedPageChanged once for each change of the selected page.</summary>
        void CheckSelection()
        {
            XtraTabPage selected = SelectedTabPage;
            if (syncing || selected == lastSelected) return;
            lastSelected = selected;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs());
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            CheckSelection();
        }

        bool ShowsCloseButtons
        {
            get { return ClosePageButtonShowMode == ClosePageButtonShowMode.InAllTabPageHeaders; }
        }

        Rectangle CloseButtonBounds(int tab)
        {
            Rectangle header = GetTabRect(tab);
            return new Rectangle(header.Right - CloseWidth - 2, header.Top, CloseWidth, header.Height);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            TabPage page = base.TabPages[e.Index];
            Color color = Appearance.Options.UseForeColor ? Appearance.ForeColor : ForeColor;
            Rectangle text = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - (ShowsCloseButtons ? CloseWidth : 0), e.Bounds.Height);
            TextRenderer.DrawText(e.Graphics, page.Text, Font, text, color, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
            if (ShowsCloseButtons)
                TextRenderer.DrawText(e.Graphics, "\u00d7", Font, CloseButtonBounds(e.Index), color,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!ShowsCloseButtons || e.Button != MouseButtons.Left) return;
            for (int i = 0; i < base.TabPages.Count; i++)
            {
                if (!CloseButtonBounds(i).Contains(e.Location)) continue;
                SelectedTab = base.TabPages[i];
                CheckSelection();
                // This stub passes EventArgs.Empty, while DevExpress passes a
                // ClosePageButtonEventArgs naming the page. A handler here can only find the page
                // through SelectedTabPage, which was set just before.
                CloseButtonClick?.Invoke(this, EventArgs.Empty);
                return;
            }
        }
    }
}
