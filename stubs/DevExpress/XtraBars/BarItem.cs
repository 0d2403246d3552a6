// Stand-in for DevExpress WinForms (not the vendor's code): ribbon and menu commands.
// Each link of an item (in a ribbon group, a menu or the status bar) is shown as a WinForms
// ToolStripItem; the item keeps its views in step when its properties change.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarButtonStyle { Default, Check }
    public enum BarItemLinkAlignment { Default, Right }
    public enum BarItemVisibility { Always, Never }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemCancelEventArgs : CancelEventArgs { }

    public delegate void ItemCancelEventHandler(object sender, ItemCancelEventArgs e);

    /// <summary>One place where an item is shown; a group starts before it when BeginGroup is set.</summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    public class BarItemLinkCollection : List<BarItemLink>
    {
        public BarItemLink Add(BarItem item) { return Add(item, false); }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = new BarItemLink(item, beginGroup);
            Add(link);
            return link;
        }

        /// <summary>Adds a view of every link to a tool strip, with separators where groups begin.</summary>
        internal void AddViews(ToolStripItemCollection target)
        {
            foreach (BarItemLink link in this)
            {
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                link.Item.AddViews(target);
            }
        }
    }

    public abstract class BarItem : Component
    {
        readonly List<ToolStripItem> views = new List<ToolStripItem>();
        string caption = "";
        bool enabled = true;
        BarItemVisibility visibility;
        SuperToolTip superTip;

        public string Name { get; set; }
        public int Id { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int ImageIndexDisabled { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public int LargeImageIndexDisabled { get; set; } = -1;
        public RibbonItemStyles RibbonStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? ""; UpdateViews(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; UpdateViews(); }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; UpdateViews(); }
        }

        public SuperToolTip SuperTip
        {
            get { return superTip; }
            set { superTip = value; UpdateViews(); }
        }

        public event ItemClickEventHandler ItemClick;

        /// <summary>The in-ribbon editor that has the focus, if any.</summary>
        internal static IEditor Editing;

        /// <summary>The editor being edited posts its typed value first, as the host ends it when an item is clicked.</summary>
        protected void RaiseItemClick()
        {
            (Editing as SpinEdit)?.PostEditText();
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }

        /// <summary>A new view of this item for one link.</summary>
        internal abstract ToolStripItem CreateView();

        /// <summary>Adds this item's views to a tool strip (a group of buttons adds several).</summary>
        internal virtual void AddViews(ToolStripItemCollection target)
        {
            target.Add(Register(CreateView()));
        }

        /// <summary>Keeps a view in step with this item from now on.</summary>
        internal ToolStripItem Register(ToolStripItem view)
        {
            views.Add(view);
            UpdateView(view);
            return view;
        }

        /// <summary>Copies the item's state into one of its views.</summary>
        internal virtual void UpdateView(ToolStripItem view)
        {
            view.Text = caption;
            view.Enabled = enabled;
            view.Available = visibility != BarItemVisibility.Never;
            view.ToolTipText = superTip?.ToString() ?? "";
            if (Appearance.Options.UseFont && Appearance.Font != null) view.Font = Appearance.Font;
            if (Appearance.Options.UseForeColor) view.ForeColor = Appearance.ForeColor;
            view.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
        }

        protected void UpdateViews()
        {
            foreach (ToolStripItem view in views) UpdateView(view);
        }
    }

    public class BarButtonItem : BarItem
    {
        bool down;

        public BarButtonStyle ButtonStyle { get; set; }
        public Bitmap LargeGlyph { get; set; }

        /// <summary>The pressed state of a check button; setting it raises no ItemClick.</summary>
        public bool Down
        {
            get { return down; }
            set { down = value; UpdateViews(); }
        }

        internal override ToolStripItem CreateView()
        {
            ToolStripButton button = new ToolStripButton();
            button.Click += (s, e) =>
            {
                if (ButtonStyle == BarButtonStyle.Check) Down = !Down;
                RaiseItemClick();
            };
            return button;
        }

        internal override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            ((ToolStripButton)view).Checked = down;
            view.Image = LargeGlyph;
        }
    }

    public class BarCheckItem : BarItem
    {
        bool isChecked;

        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; UpdateViews(); }
        }

        internal override ToolStripItem CreateView()
        {
            ToolStripButton button = new ToolStripButton();
            button.Click += (s, e) => { Checked = !Checked; RaiseItemClick(); };
            return button;
        }

        internal override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            ((ToolStripButton)view).Checked = isChecked;
        }
    }

    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }

        internal override ToolStripItem CreateView() { return new ToolStripLabel(); }
    }

    /// <summary>A sub-menu: its links drop down under it.</summary>
    public class BarSubItem : BarItem
    {
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();

        internal override ToolStripItem CreateView()
        {
            ToolStripDropDownButton button = new ToolStripDropDownButton();
            foreach (LinkPersistInfo info in LinksPersistInfo) info.Item.AddViews(button.DropDownItems);
            return button;
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    /// <summary>Buttons shown side by side in one row.</summary>
    public class BarButtonGroup : BarItem
    {
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        internal override ToolStripItem CreateView() { throw new NotSupportedException(); }

        internal override void AddViews(ToolStripItemCollection target)
        {
            ItemLinks.AddViews(target);
        }
    }
}
