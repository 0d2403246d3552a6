// Stand-in for DevExpress WinForms (not the vendor's code): panels docked to the sides of a form.
// A panel shows a caption with a close button over its ControlContainer; a panel that holds other
// panels stacks the visible ones. The layout (which panels are shown, and their sizes) is kept
// under a registry key (Mono keeps its registry in files).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using DevExpress.Utils;
using Microsoft.Win32;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right }
    public enum DockVisibility { Visible, Hidden }

    public class DockPanelCollection : IEnumerable<DockPanel>
    {
        readonly List<DockPanel> panels = new List<DockPanel>();
        readonly Action<DockPanel> added;

        internal DockPanelCollection(Action<DockPanel> added) { this.added = added; }

        public void AddRange(DockPanel[] panels)
        {
            foreach (DockPanel panel in panels) { this.panels.Add(panel); added(panel); }
        }

        public IEnumerator<DockPanel> GetEnumerator() { return panels.GetEnumerator(); }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class DockManager : Component, ISupportInitialize
    {
        ContainerControl form;

        public DockManager(IContainer container)
        {
            container.Add(this);
            RootPanels = new DockPanelCollection(p => { p.Manager = this; AddToForm(p); });
            HiddenPanels = new DockPanelCollection(p => p.Manager = this);
        }

        public DockPanelCollection RootPanels { get; }
        public DockPanelCollection HiddenPanels { get; }

        /// <summary>Type names of the form's controls that stay outside the docked panels (ribbon, status bar).</summary>
        public List<string> TopZIndexControls { get; } = new List<string>();

        /// <summary>The form the root panels dock to.</summary>
        public ContainerControl Form
        {
            get { return form; }
            set
            {
                form = value;
                form.ControlAdded += (s, e) => OrderControls();
                foreach (DockPanel panel in RootPanels) AddToForm(panel);
            }
        }

        public void BeginInit() { }

        public void EndInit() { }

        internal void AddToForm(DockPanel panel)
        {
            if (form == null || panel.Parent == form) return;
            form.Controls.Add(panel);
            OrderControls();
        }

        /// <summary>
        /// Docking lays out the last control first, so the form's other controls go first, then the
        /// panels, then the ribbon and status bar, which stay outermost.
        /// </summary>
        void OrderControls()
        {
            List<Control> controls = form.Controls.Cast<Control>().ToList();
            List<Control> ordered = controls.Where(c => !IsTop(c) && !(c is DockPanel))
                .Concat(controls.Where(c => c is DockPanel)).Concat(controls.Where(IsTop)).ToList();
            for (int i = 0; i < ordered.Count; i++) form.Controls.SetChildIndex(ordered[i], i);
        }

        bool IsTop(Control control)
        {
            for (Type type = control.GetType(); type != null; type = type.BaseType)
                if (TopZIndexControls.Contains(type.FullName)) return true;
            return false;
        }

        IEnumerable<DockPanel> AllPanels()
        {
            return RootPanels.Concat(HiddenPanels).SelectMany(p => p.WithChildPanels()).Distinct();
        }

        /// <summary>Stores which panels are shown and their sizes under HKEY_CURRENT_USER\key.</summary>
        public void SaveLayoutToRegistry(string key)
        {
            try
            {
                using (RegistryKey layout = Registry.CurrentUser.CreateSubKey(key))
                {
                    foreach (DockPanel panel in AllPanels())
                        layout.SetValue(panel.Name, panel.Visibility + "," + panel.Width + "," + panel.Height);
                }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
            catch (SecurityException) { }
        }

        /// <summary>Restores a layout stored by SaveLayoutToRegistry; throws when none is stored under the key.</summary>
        public void RestoreLayoutFromRegistry(string key)
        {
            using (RegistryKey layout = Registry.CurrentUser.OpenSubKey(key))
            {
                if (layout == null) throw new ArgumentException("No layout is stored under " + key);
                foreach (DockPanel panel in AllPanels())
                {
                    string[] value = (layout.GetValue(panel.Name) as string)?.Split(',');
                    if (value == null || value.Length != 3) continue;
                    panel.Size = new Size(int.Parse(value[1]), int.Parse(value[2]));
                    panel.Visibility = (DockVisibility)Enum.Parse(typeof(DockVisibility), value[0]);
                }
            }
        }
    }

    /// <summary>The area of a dock panel that holds its controls.</summary>
    public class ControlContainer : Panel { }

    public class DockPanel : Panel
    {
        const int CaptionHeight = 20;
        DockingStyle dock;
        DockVisibility visibility;
        DockManager manager;
        int share;
        bool arranging;

        public DockPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        internal DockManager Manager { set { manager = value; } }

        /// <summary>The manager of this panel, or of the panel that holds it.</summary>
        public DockManager DockManager
        {
            get { return manager ?? (Parent as DockPanel)?.DockManager; }
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool FloatVertical { get; set; }
        public Guid ID { get; set; }
        public Size OriginalSize { get; set; }
        public DockingStyle SavedDock { get; set; }
        public int SavedIndex { get; set; }

        /// <summary>The panel that a hidden panel returns to when it is shown.</summary>
        public DockPanel SavedParent { get; set; }

        /// <summary>The side of the form the panel is docked to.</summary>
        public new DockingStyle Dock
        {
            get { return dock; }
            set { dock = value; ApplyDock(); }
        }

        /// <summary>Shows or hides the panel; a panel shown for the first time joins its saved parent or the form.</summary>
        public DockVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                if (value == DockVisibility.Visible && Parent == null)
                {
                    if (SavedParent != null) SavedParent.Controls.Add(this);
                    else DockManager?.AddToForm(this);
                }
                Visible = value == DockVisibility.Visible;
                (Parent as DockPanel)?.Arrange();
            }
        }

        List<DockPanel> ChildPanels
        {
            get { return Controls.OfType<DockPanel>().ToList(); }
        }

        internal IEnumerable<DockPanel> WithChildPanels()
        {
            return new[] { this }.Concat(ChildPanels.SelectMany(p => p.WithChildPanels()));
        }

        void ApplyDock()
        {
            if (Parent is DockPanel) { base.Dock = DockStyle.None; return; }
            switch (dock)
            {
                case DockingStyle.Top: base.Dock = DockStyle.Top; break;
                case DockingStyle.Bottom: base.Dock = DockStyle.Bottom; break;
                case DockingStyle.Left: base.Dock = DockStyle.Left; break;
                case DockingStyle.Right: base.Dock = DockStyle.Right; break;
                default: base.Dock = DockStyle.None; break;
            }
        }

        /// <summary>
        /// Places the panel's controls: the visible child panels one under the other in the shares
        /// of the heights they were given (this panel shows only while one of them does), or else
        /// the container under the caption.
        /// </summary>
        internal void Arrange()
        {
            List<DockPanel> children = ChildPanels;
            if (children.Count > 0)
            {
                List<DockPanel> shown = children.Where(c => c.Visibility == DockVisibility.Visible).OrderBy(c => c.Top).ToList();
                Visible = visibility == DockVisibility.Visible && shown.Count > 0;
                int total = Math.Max(1, shown.Sum(c => c.share)), y = 0, height = ClientSize.Height;
                for (int i = 0; i < shown.Count; i++)
                {
                    int h = i == shown.Count - 1 ? height - y : shown[i].share * height / total;
                    shown[i].arranging = true;
                    shown[i].SetBounds(0, y, ClientSize.Width, h);
                    shown[i].arranging = false;
                    y += h;
                }
                return;
            }
            foreach (ControlContainer container in Controls.OfType<ControlContainer>())
                container.SetBounds(0, CaptionHeight, ClientSize.Width, Math.Max(0, ClientSize.Height - CaptionHeight));
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            ApplyDock();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            Arrange();
        }

        /// <summary>A size set from outside (designer, stored layout) is kept as the panel's share in its parent.</summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (!arranging) { share = Height; (Parent as DockPanel)?.Arrange(); }
            Arrange();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Arrange();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ChildPanels.Count > 0) return;
            Rectangle caption = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ControlDark, caption);
            Font font = Appearance.Options.UseFont && Appearance.Font != null ? Appearance.Font : Font;
            TextRenderer.DrawText(e.Graphics, Text, font, new Rectangle(4, 0, caption.Width - CaptionHeight - 4, CaptionHeight),
                SystemColors.ControlLightLight, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            TextRenderer.DrawText(e.Graphics, "\u00d7", font, new Rectangle(caption.Width - CaptionHeight, 0, CaptionHeight, CaptionHeight),
                SystemColors.ControlLightLight, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        }

        /// <summary>A click on the caption's close button hides the panel.</summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (ChildPanels.Count == 0 && e.Y < CaptionHeight && e.X >= ClientSize.Width - CaptionHeight)
                Visibility = DockVisibility.Hidden;
        }
    }
}
