// Stand-in for DevExpress WinForms (not the vendor's code): the ribbon, its pages and groups, the
// application menu and the status bar, drawn with a plain WinForms TabControl and ToolStrips.
// The visible controls are built when the ribbon is first shown (no EndInit needed), and a
// page's buttons when the page is first selected.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4 }
    public enum RibbonControlStyle { Default, MacOffice }
    public enum RibbonControlColorScheme { Default, Yellow }
    public enum RibbonPageCategoryAlignment { Default, Right }
    public enum RibbonQuickAccessToolbarLocation { Default, Hidden }

    /// <summary>A form that carries a ribbon and a status bar (placed by the form's own Controls).</summary>
    public class RibbonForm : Form
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; } = true;
    }

    /// <summary>The ribbon: one tab per visible page, holding the links of the page's visible groups.</summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        readonly Button applicationButton = new Button { Dock = DockStyle.Left, Width = 36, Text = "\u2261", FlatStyle = FlatStyle.Flat };
        RibbonPage selectedPage;
        bool syncing;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 150;
            Controls.Add(tabs);
            Controls.Add(applicationButton);
            applicationButton.Visible = false;
            applicationButton.Click += (s, e) =>
                ApplicationButtonDropDownControl?.ShowPopup(applicationButton.PointToScreen(new Point(0, applicationButton.Height)));
            tabs.SelectedIndexChanged += (s, e) => ShowSelectedPage();
            ExpandCollapseItem = new BarButtonItem();
        }

        public ApplicationMenu ApplicationButtonDropDownControl { get; set; }
        public string ApplicationButtonText { get; set; }
        public RibbonControlColorScheme ColorScheme { get; set; }
        public BarItem ExpandCollapseItem { get; }
        public ImageCollection Images { get; set; }
        public ImageCollection LargeImages { get; set; }
        public List<BarItem> Items { get; } = new List<BarItem>();
        public int MaxItemId { get; set; }
        public RibbonPageCategoryAlignment PageCategoryAlignment { get; set; }
        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public RibbonControlStyle RibbonStyle { get; set; }
        public bool ShowCategoryInCaption { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        /// <summary>The page whose tab is selected.</summary>
        public RibbonPage SelectedPage
        {
            get { return selectedPage; }
            set { selectedPage = value; SyncPages(); }
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            SyncPages();
        }

        /// <summary>Shows a tab for every visible page, in order, and selects SelectedPage.</summary>
        internal void SyncPages()
        {
            applicationButton.Visible = ApplicationButtonDropDownControl != null;
            List<TabPage> wanted = new List<TabPage>();
            foreach (RibbonPage page in Pages)
            {
                page.Ribbon = this;
                if (page.Visible) wanted.Add(page.View);
            }
            syncing = true;
            if (!wanted.SequenceEqual(tabs.TabPages.Cast<TabPage>()))
            {
                tabs.TabPages.Clear();
                tabs.TabPages.AddRange(wanted.ToArray());
            }
            if (selectedPage != null && wanted.Contains(selectedPage.View)) tabs.SelectedTab = selectedPage.View;
            syncing = false;
            ShowSelectedPage();
        }

        /// <summary>A hidden page's tab is not among the ribbon's controls, so the pages go here.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (RibbonPage page in Pages) page.Dispose();
            base.Dispose(disposing);
        }

        void ShowSelectedPage()
        {
            RibbonPage page = Pages.FirstOrDefault(p => p.Ribbon == this && p.View == tabs.SelectedTab);
            if (syncing || page == null) return;
            selectedPage = page;
            if (IsHandleCreated) page.BuildContent();
        }
    }

    public class RibbonPage : Component
    {
        bool visible = true;
        TabPage view;

        internal RibbonControl Ribbon { get; set; }

        public string Name { get; set; }
        public string Text { get; set; } = "";
        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Ribbon?.SyncPages(); }
        }

        /// <summary>The page's tab; its buttons are added by BuildContent.</summary>
        internal TabPage View
        {
            get
            {
                if (view == null) view = new TabPage();
                view.Text = Text;
                return view;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) view?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>Fills the tab with a strip of the visible groups' links, the first time only.</summary>
        internal void BuildContent()
        {
            if (View.Controls.Count > 0) return;
            ToolStrip strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, LayoutStyle = ToolStripLayoutStyle.Flow };
            foreach (RibbonPageGroup group in Groups.Where(g => g.Visible))
            {
                if (strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                strip.Items.Add(new ToolStripLabel(group.Text.Replace("&&", "&")) { ForeColor = Color.Gray });
                group.ItemLinks.AddViews(strip.Items);
            }
            View.Controls.Add(strip);
        }
    }

    public class RibbonPageGroup : Component
    {
        public string Name { get; set; }
        public string Text { get; set; } = "";
        public bool ShowCaptionButton { get; set; } = true;
        public bool Visible { get; set; } = true;
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    /// <summary>The menu of the ribbon's application button.</summary>
    public class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu(IContainer container) : base(container) { }

        public bool ShowRightPane { get; set; }
    }

    /// <summary>The status bar: a strip of its item links, built when first shown.</summary>
    public class RibbonStatusBar : Control
    {
        readonly StatusStrip strip = new StatusStrip { Dock = DockStyle.Fill, SizingGrip = false };

        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 24;
            Controls.Add(strip);
            strip.Click += (s, e) => OnClick(e);
        }

        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (strip.Items.Count == 0) ItemLinks.AddViews(strip.Items);
        }
    }
}
