// Stand-in for DevExpress WinForms (not the vendor's code): the editors of the repository-item kinds
// that the program never creates by name (colour, checked combo, track bar, radio group), on WinForms
// controls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A button painted in its Color EditValue; a click lets the user pick another.</summary>
    internal class ColorEditor : Button, IEditor
    {
        private object editValue;

        Control IEditor.Control { get { return this; } }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                if (value is Color) BackColor = (Color)value;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Picks the colour with the WinForms ColorDialog, unlike DevExpress ColorEdit, which
            // drops down its own colour palette.
            using (ColorDialog dialog = new ColorDialog { Color = BackColor })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                EditValue = dialog.Color;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>A button that drops down the items to check; EditValue is the checked values joined by ", ".</summary>
    internal class CheckedComboBoxEditor : Button, IEditor
    {
        private const string Separator = ", ";
        private readonly RepositoryItemCheckedComboBoxEdit properties;
        private readonly ContextMenuStrip menu = new ContextMenuStrip();

        internal CheckedComboBoxEditor(RepositoryItemCheckedComboBoxEdit properties) { this.properties = properties; }

        Control IEditor.Control { get { return this; } }

        public event EventHandler EditValueChanged;

        /// <summary>Null stands for the items that the repository item marks as checked.</summary>
        public object EditValue
        {
            get { return Text; }
            set
            {
                Text = value != null ? value.ToString()
                    : string.Join(Separator, properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.ToString()));
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            HashSet<string> chosen = new HashSet<string>(Text.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries));
            menu.Items.Clear();
            foreach (CheckedListBoxItem item in properties.Items)
            {
                ToolStripMenuItem entry = new ToolStripMenuItem(item.ToString()) { CheckOnClick = true, Checked = chosen.Contains(item.ToString()) };
                entry.CheckedChanged += (sender, args) =>
                {
                    Text = string.Join(Separator, menu.Items.Cast<ToolStripMenuItem>().Where(m => m.Checked).Select(m => m.Text));
                    EditValueChanged?.Invoke(this, EventArgs.Empty);
                };
                menu.Items.Add(entry);
            }
            // Each entry changes Text and raises EditValueChanged as soon as it is clicked, while
            // the DevExpress CheckedComboBoxEdit drop-down applies its checks only when it is
            // closed with its OK button.
            menu.Show(this, new Point(0, Height));
        }
    }

    /// <summary>EditValue is the thumb's position.</summary>
    internal class TrackBarEditor : TrackBar, IEditor
    {
        private bool showing;

        internal TrackBarEditor(RepositoryItemTrackBar properties)
        {
            Minimum = properties.Minimum;
            Maximum = properties.Maximum;
            LargeChange = properties.LargeChange;
            TickStyle = properties.TickStyle;
        }

        Control IEditor.Control { get { return this; } }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return Value; }
            set
            {
                showing = true;
                Value = Math.Min(Math.Max(Convert.ToInt32(value), Minimum), Maximum);
                showing = false;
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (!showing) EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>One radio button per item; EditValue is the Value of the chosen item.</summary>
    internal class RadioGroupEditor : FlowLayoutPanel, IEditor
    {
        private readonly RepositoryItemRadioGroup properties;
        private object editValue;
        private bool showing;

        internal RadioGroupEditor(RepositoryItemRadioGroup properties) { this.properties = properties; }

        Control IEditor.Control { get { return this; } }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                ShowValue();
            }
        }

        private void ShowValue()
        {
            showing = true;
            foreach (RadioButton button in Controls)
                button.Checked = Equals(((RadioGroupItem)button.Tag).Value, editValue);
            showing = false;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (Controls.Count > 0) return;
            foreach (RadioGroupItem item in properties.Items)
            {
                RadioButton button = new RadioButton { Text = item.Description, Tag = item, AutoSize = true };
                button.CheckedChanged += (sender, args) =>
                {
                    if (showing || !button.Checked) return;
                    editValue = item.Value;
                    EditValueChanged?.Invoke(this, EventArgs.Empty);
                };
                Controls.Add(button);
            }
            ShowValue();
        }
    }
}
