// Stand-in for DevExpress WinForms (not the vendor's code): an editor shown in the ribbon or a menu.
// The item hosts editors made by its repository item and keeps the value: a value set from code is
// pushed into every editor, and a value the user enters in an editor is stored here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class BarEditItem : BarItem
    {
        readonly List<IEditor> editors = new List<IEditor>();
        object editValue;

        public RepositoryItem Edit { get; set; }
        public int Width { get; set; }
        public HorzAlignment CaptionAlignment { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        public object Tag { get; set; }

        /// <summary>
        /// The value, kept as the very object that was set. A change, from code or from the user,
        /// is pushed into the editors and raises EditValueChanged.
        /// </summary>
        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) { editValue = value; return; }
                editValue = value;
                foreach (IEditor editor in editors) editor.EditValue = value;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;

        /// <summary>Raised when the user enters the editor; cancelling it leaves the editor.</summary>
        public event ItemCancelEventHandler ShowingEditor;

        internal override ToolStripItem CreateView()
        {
            Panel panel = new Panel { Height = 22 };
            Label label = new Label { AutoSize = true, Location = new Point(0, 4) };
            panel.Controls.Add(label);
            if (Edit != null)
            {
                IEditor editor = Edit.CreateEditor();
                editor.EditValue = editValue;
                editors.Add(editor);
                Control control = editor.Control;
                editor.EditValueChanged += (s, e) => EditValue = editor.EditValue;
                control.Click += (s, e) => RaiseItemClick();
                control.Enter += (s, e) =>
                {
                    Editing = editor;
                    ItemCancelEventArgs args = new ItemCancelEventArgs();
                    ShowingEditor?.Invoke(this, args);
                    if (args.Cancel) panel.Parent?.Focus();
                };
                control.Leave += (s, e) => { if (Editing == editor) Editing = null; };
                panel.Controls.Add(control);
            }
            else
            {
                label.Click += (s, e) => RaiseItemClick();
            }
            ToolStripControlHost view = new ToolStripControlHost(panel);
            // the caption's width is known once the ribbon's font reaches it
            label.SizeChanged += (s, e) => UpdateView(view);
            return view;
        }

        internal override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            Control panel = ((ToolStripControlHost)view).Control;
            Label label = (Label)panel.Controls[0];
            label.Text = Caption.Trim().Length > 0 ? Caption : "";
            if (Appearance.Options.UseFont && Appearance.Font != null) label.Font = Appearance.Font;
            if (Appearance.Options.UseForeColor) label.ForeColor = Appearance.ForeColor;
            int x = label.Text.Length > 0 ? label.PreferredWidth + 2 : 0;
            if (panel.Controls.Count > 1)
            {
                Control control = panel.Controls[1];
                control.Location = new Point(x, 0);
                if (Width > 0) control.Width = Width;
                x += control.Width;
                panel.Height = Math.Max(22, control.Height);
            }
            panel.Width = Math.Max(x, 8);
            view.Size = panel.Size;
        }
    }
}
