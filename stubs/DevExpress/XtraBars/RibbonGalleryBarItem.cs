// Stand-in for DevExpress WinForms (not the vendor's code): a gallery of checkable items in the ribbon.
// Each gallery item is shown as a button; a click raises GalleryItemClick and leaves the checking
// to the handler.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public class RibbonGalleryBarItem : BarItem
    {
        public InRibbonGallery Gallery { get; } = new InRibbonGallery();

        public event GalleryItemClickEventHandler GalleryItemClick;

        internal override ToolStripItem CreateView() { throw new NotSupportedException(); }

        internal override void AddViews(ToolStripItemCollection target)
        {
            foreach (GalleryItemGroup group in Gallery.Groups)
            {
                if (Gallery.ShowGroupCaption)
                    target.Add(Register(new ToolStripLabel { Tag = group, ForeColor = Color.Gray }));
                foreach (GalleryItem item in group.Items)
                {
                    ToolStripButton button = new ToolStripButton { Tag = item };
                    button.Click += (s, e) => GalleryItemClick?.Invoke(this, new GalleryItemClickEventArgs(item));
                    item.Views.Add(button);
                    target.Add(Register(button));
                }
            }
        }

        internal override void UpdateView(ToolStripItem view)
        {
            view.Enabled = Enabled;
            view.Available = Visibility != BarItemVisibility.Never;
            GalleryItem item = view.Tag as GalleryItem;
            if (item != null) { view.Text = item.Caption; ((ToolStripButton)view).Checked = item.Checked; }
            else view.Text = ((GalleryItemGroup)view.Tag).Caption;
        }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(GalleryItem item) { Item = item; }
        public GalleryItem Item { get; }
    }

    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

    /// <summary>The gallery of a RibbonGalleryBarItem: groups of items.</summary>
    public class InRibbonGallery
    {
        public List<GalleryItemGroup> Groups { get; } = new List<GalleryItemGroup>();
        public ImageCollection Images { get; set; }
        /// <summary>
        /// RowCount is only stored in this stub, and the buttons flow with the rest of the strip,
        /// whereas in DevExpress it sets how many rows of items the in-ribbon gallery shows.
        /// </summary>
        public int RowCount { get; set; }
        public bool ShowGroupCaption { get; set; }

        /// <summary>The checked items of all groups, in order.</summary>
        public List<GalleryItem> GetCheckedItems()
        {
            return Groups.SelectMany(g => g.Items).Where(i => i.Checked).ToList();
        }
    }

    public class GalleryItemGroup
    {
        public string Caption { get; set; } = "";
        public List<GalleryItem> Items { get; } = new List<GalleryItem>();
    }

    public class GalleryItem
    {
        bool isChecked;

        internal List<ToolStripButton> Views { get; } = new List<ToolStripButton>();

        public string Caption { get; set; } = "";
        /// <summary>
        /// ImageIndex and the gallery's Images are never drawn here, so each button shows its
        /// caption only, unlike DevExpress, which shows the item's image.
        /// </summary>
        public int ImageIndex { get; set; } = -1;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                foreach (ToolStripButton view in Views) view.Checked = value;
            }
        }

        /// <summary>Scrolls the item into view; every item is always shown here.</summary>
        public void MakeVisible() { }
    }
}
