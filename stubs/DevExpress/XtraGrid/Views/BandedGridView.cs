// Stand-in for DevExpress WinForms (not the vendor's code): a grid view whose columns stand in bands.
// The grid shows the visible bands in order, each with its visible columns, under the band captions.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class AdvBandedGridView : GridView
    {
        public AdvBandedGridView() { Bands = new GridBandCollection(this); }

        public GridBandCollection Bands { get; }
        public int BandPanelRowHeight { get; set; }

        /// <summary>The band that holds the column, or null.</summary>
        internal GridBand BandOf(GridColumn column)
        {
            return Bands.FirstOrDefault(b => b.Columns.Contains(column));
        }

        internal override IEnumerable<GridColumn> ShownColumns()
        {
            return Bands.Where(b => b.Visible).SelectMany(b => b.Columns.Where(c => c.Visible));
        }

        /// <summary>A band with a Width shares it among its visible columns in proportion to their widths.</summary>
        internal override int ShownWidth(GridColumn column)
        {
            GridBand band = BandOf(column);
            int columnsWidth = band == null ? 0 : band.Columns.Where(c => c.Visible).Sum(c => c.Width);
            return band == null || band.Width <= 0 || columnsWidth <= 0 ? column.Width : band.Width * column.Width / columnsWidth;
        }
    }

    public class BandedGridColumn : GridColumn
    {
        public bool AutoFillDown { get; set; }
        public int RowIndex { get; set; }
    }

    public class GridBand : Component
    {
        private bool visible = true;
        private int width;

        internal GridView View { get; set; }

        public string Name { get; set; }
        public string Caption { get; set; } = "";
        public int MinWidth { get; set; }
        public List<BandedGridColumn> Columns { get; } = new List<BandedGridColumn>();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public GridBandOptions OptionsBand { get; } = new GridBandOptions();

        public bool Visible
        {
            get { return visible; }
            set { visible = value; LayoutChanged(); }
        }

        /// <summary>0 until set: the band is then as wide as its columns.</summary>
        public int Width
        {
            get { return width; }
            set { width = value; LayoutChanged(); }
        }

        private void LayoutChanged()
        {
            if (View != null) View.LayoutChanged();
        }
    }

    public class GridBandOptions
    {
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; } = true;
    }

    public class GridBandCollection : Collection<GridBand>
    {
        private readonly GridView view;

        internal GridBandCollection(GridView view) { this.view = view; }

        public void AddRange(GridBand[] bands)
        {
            foreach (GridBand band in bands) Add(band);
        }

        protected override void InsertItem(int index, GridBand item)
        {
            item.View = view;
            base.InsertItem(index, item);
            view.LayoutChanged();
        }
    }
}
