// Stand-in for DevExpress WinForms (not the vendor's code): a panel that places its controls by a
// tree of layout items. Each item keeps its designed place, stretched in proportion to the space the
// control has now; an item's caption is drawn beside (or above) its control, a group's caption and
// border around its items.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }

        internal Rectangle Deflate(Rectangle r)
        {
            return new Rectangle(r.X + Left, r.Y + Top, Math.Max(0, r.Width - Left - Right), Math.Max(0, r.Height - Top - Bottom));
        }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, Custom }
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }

    public class LayoutAppearance
    {
        public AppearanceObject Control { get; } = new AppearanceObject();
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class OptionsToolTip
    {
        public bool EnableIconToolTip { get; set; } = true;
    }

    public class LayoutControl : Panel, ISupportInitialize
    {
        LayoutControlGroup root;

        public LayoutControl()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public LayoutAppearance Appearance { get; } = new LayoutAppearance();
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

        /// <summary>The outermost group; its items place the controls.</summary>
        public LayoutControlGroup Root
        {
            get { return root; }
            set { root = value; Arrange(); }
        }

        /// <summary>
        /// Does nothing in this stub, whereas DevExpress's LayoutControl holds back layout updates
        /// from BeginInit until the matching EndInit.
        /// </summary>
        public void BeginInit() { }

        /// <summary>
        /// Performs no layout here; this stub arranges the items whenever Root is set, the control
        /// is resized or laid out, or its handle is created.
        /// </summary>
        public void EndInit() { }

        void Arrange()
        {
            if (root == null) return;
            root.Arrange(ClientRectangle, Font);
            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); Arrange(); }

        protected override void OnLayout(LayoutEventArgs levent) { base.OnLayout(levent); Arrange(); }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Arrange(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            root?.Paint(e.Graphics, Font, ForeColor);
        }
    }

    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public string Text { get; set; } = "";
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Utils.Padding Padding { get; set; } = new Utils.Padding(2, 2, 2, 2);
        public bool TextVisible { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;

        /// <summary>Where the item is now, in its LayoutControl.</summary>
        internal Rectangle Bounds { get; set; }

        public void BeginInit() { }

        public void EndInit() { }

        internal abstract void Arrange(Rectangle bounds, Font font);

        internal abstract void Paint(Graphics graphics, Font font, Color color);

        protected static Font FontOf(AppearanceObject appearance, Font font)
        {
            return appearance.Options.UseFont && appearance.Font != null ? appearance.Font : font;
        }

        protected static Color ColorOf(AppearanceObject appearance, Color color)
        {
            return appearance.Options.UseForeColor ? appearance.ForeColor : color;
        }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        const int CaptionHeight = 20;
        bool enabled = true;

        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
        public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool ExpandOnDoubleClick { get; set; }
        public bool GroupBordersVisible { get; set; } = true;

        /// <summary>Enables or disables the controls of all items in the group.</summary>
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                foreach (Control control in Controls()) control.Enabled = value;
            }
        }

        IEnumerable<Control> Controls()
        {
            foreach (BaseLayoutItem item in Items)
            {
                LayoutControlItem controlItem = item as LayoutControlItem;
                if (controlItem?.Control != null) yield return controlItem.Control;
                LayoutControlGroup group = item as LayoutControlGroup;
                if (group != null) foreach (Control control in group.Controls()) yield return control;
            }
        }

        /// <summary>The area inside the border, caption and padding of a group placed at bounds.</summary>
        Rectangle Content(Rectangle bounds)
        {
            if (GroupBordersVisible)
                bounds = new Rectangle(bounds.X + 2, bounds.Y + (TextVisible ? CaptionHeight : 2), bounds.Width - 4, bounds.Height - (TextVisible ? CaptionHeight : 2) - 2);
            return Padding.Deflate(bounds);
        }

        internal override void Arrange(Rectangle bounds, Font font)
        {
            Bounds = bounds;
            Rectangle now = Content(bounds);
            Rectangle designed = Content(new Rectangle(Point.Empty, Size));
            double sx = designed.Width > 0 ? (double)now.Width / designed.Width : 1;
            double sy = designed.Height > 0 ? (double)now.Height / designed.Height : 1;
            foreach (BaseLayoutItem item in Items)
            {
                int left = (int)(item.Location.X * sx), top = (int)(item.Location.Y * sy);
                int right = (int)((item.Location.X + item.Size.Width) * sx), bottom = (int)((item.Location.Y + item.Size.Height) * sy);
                item.Arrange(new Rectangle(now.X + left, now.Y + top, right - left, bottom - top), FontOf(AppearanceItemCaption, font));
            }
        }

        internal override void Paint(Graphics graphics, Font font, Color color)
        {
            if (GroupBordersVisible)
            {
                Rectangle border = new Rectangle(Bounds.X, Bounds.Y, Bounds.Width - 1, Bounds.Height - 1);
                graphics.DrawRectangle(SystemPens.ControlDark, border);
                if (TextVisible)
                    TextRenderer.DrawText(graphics, Text, FontOf(AppearanceGroup, font), new Rectangle(Bounds.X + 4, Bounds.Y, Bounds.Width - 8, CaptionHeight),
                        ColorOf(AppearanceGroup, color), TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            foreach (BaseLayoutItem item in Items)
                item.Paint(graphics, FontOf(AppearanceItemCaption, font), ColorOf(AppearanceItemCaption, color));
        }
    }

    /// <summary>One control with its caption.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        Font captionFont;

        public Control Control { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        /// <summary>
        /// MaxSize and MinSize are stored only: no code here reads them or SizeConstraintsType,
        /// unlike DevExpress, which keeps an item within these sizes when its constraints are
        /// Custom.
        /// </summary>
        public Size MaxSize { get; set; }
        public Size MinSize { get; set; }
        public OptionsToolTip OptionsToolTip { get; } = new OptionsToolTip();
        public SizeConstraintsType SizeConstraintsType { get; set; }
        /// <summary>
        /// TextAlignMode is stored but never read: CaptionSize takes any positive TextSize
        /// dimension whatever the mode, whereas DevExpress applies TextSize only in CustomSize
        /// mode.
        /// </summary>
        public TextAlignModeItem TextAlignMode { get; set; }
        public Locations TextLocation { get; set; }
        public Size TextSize { get; set; }
        public int TextToControlDistance { get; set; } = 5;

        bool ShowsText
        {
            get { return TextVisible && Text.Length > 0; }
        }

        /// <summary>The caption's size: the designed one, or what the text needs.</summary>
        Size CaptionSize
        {
            get
            {
                Size measured = TextRenderer.MeasureText(Text, captionFont);
                return new Size(TextSize.Width > 0 ? TextSize.Width : measured.Width, TextSize.Height > 0 ? TextSize.Height : measured.Height);
            }
        }

        internal override void Arrange(Rectangle bounds, Font font)
        {
            Bounds = bounds;
            captionFont = FontOf(AppearanceItemCaption, font);
            if (Control == null) return;
            Rectangle inner = Padding.Deflate(bounds);
            // Only Top is handled on its own; Bottom, Right and every other TextLocation put the
            // caption left of the control, unlike DevExpress, which places it on the side named.
            if (ShowsText && TextLocation == Locations.Top)
            {
                int height = CaptionSize.Height + TextToControlDistance;
                inner = new Rectangle(inner.X, inner.Y + height, inner.Width, Math.Max(0, inner.Height - height));
            }
            else if (ShowsText)
            {
                int width = CaptionSize.Width + TextToControlDistance;
                inner = new Rectangle(inner.X + width, inner.Y, Math.Max(0, inner.Width - width), inner.Height);
            }
            Control.SetBounds(inner.X, inner.Y, inner.Width, inner.Height);
        }

        internal override void Paint(Graphics graphics, Font font, Color color)
        {
            if (!ShowsText) return;
            Rectangle inner = Padding.Deflate(Bounds);
            Rectangle caption = TextLocation == Locations.Top
                ? new Rectangle(inner.Location, new Size(inner.Width, CaptionSize.Height))
                : new Rectangle(inner.X, inner.Y, CaptionSize.Width, Control != null ? Control.Height : inner.Height);
            TextRenderer.DrawText(graphics, Text, captionFont, caption, ColorOf(AppearanceItemCaption, color),
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>A thin line between items.</summary>
    public class SimpleSeparator : BaseLayoutItem
    {
        public bool AllowHotTrack { get; set; }

        internal override void Arrange(Rectangle bounds, Font font) { Bounds = bounds; }

        internal override void Paint(Graphics graphics, Font font, Color color)
        {
            Rectangle r = Padding.Deflate(Bounds);
            if (r.Width >= r.Height) graphics.DrawLine(SystemPens.ControlDark, r.Left, r.Top + r.Height / 2, r.Right, r.Top + r.Height / 2);
            else graphics.DrawLine(SystemPens.ControlDark, r.Left + r.Width / 2, r.Top, r.Left + r.Width / 2, r.Bottom);
        }
    }
}
