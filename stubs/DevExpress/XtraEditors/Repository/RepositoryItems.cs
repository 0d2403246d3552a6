// Stand-in for DevExpress WinForms (not the vendor's code): the kinds of repository item. Each one
// holds the settings of its editor kind and makes editors of that kind that share it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : RepositoryItem
    {
        public override IEditor CreateEditor() { return new TextEdit(this); }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;

        public override IEditor CreateEditor() { return new MemoEdit(this); }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public TextEditStyles TextEditStyle { get; set; }

        public override IEditor CreateEditor() { return new ButtonEdit(this); }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public override IEditor CreateEditor() { return new TextEdit(this); }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        /// <summary>The choices; an editor stores the chosen item object itself as its EditValue.</summary>
        public List<object> Items { get; } = new List<object>();
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();

        /// <summary>Raised with the editor as sender when its selected item changes.</summary>
        public event EventHandler SelectedIndexChanged;

        internal void RaiseSelectedIndexChanged(object editor) { SelectedIndexChanged?.Invoke(editor, EventArgs.Empty); }

        public override IEditor CreateEditor() { return new ComboBoxEdit(this); }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
    {
        public List<CheckedListBoxItem> Items { get; } = new List<CheckedListBoxItem>();

        public override IEditor CreateEditor() { return new CheckedComboBoxEditor(this); }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        /// <summary>MinValue and MaxValue both 0 mean no limits.</summary>
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1m;
        public DefaultBoolean AllowNullInput { get; set; }

        public override IEditor CreateEditor() { return new SpinEdit(this); }
    }

    public class RepositoryItemColorEdit : RepositoryItemButtonEdit
    {
        public HorzAlignment ColorAlignment { get; set; }
        public bool ShowSystemColors { get; set; } = true;
        public bool ShowWebColors { get; set; } = true;

        public override IEditor CreateEditor() { return new ColorEditor(); }
    }

    public class RepositoryItemImageEdit : RepositoryItemButtonEdit
    {
        public override IEditor CreateEditor() { return new PictureEdit(this); }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get; set; } = "";
        public bool FullFocusRect { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public StyleIndeterminate NullStyle { get; set; }

        /// <summary>Raised when the user clicks a check box of this item, before its value is toggled.</summary>
        public event EventHandler CheckedChanged;

        /// <summary>
        /// A user click on a check box whose value the host keeps: CheckedChanged is raised while the value is
        /// still the old one; only if no handler changed it meanwhile is it toggled here. Returns whether it was.
        /// </summary>
        internal bool ToggleByUser(object editor, Func<object> getValue, Action<object> setValue)
        {
            object before = getValue();
            CheckedChanged?.Invoke(editor, EventArgs.Empty);
            if (!Equals(getValue(), before)) return false;
            setValue(!IsChecked(before));
            return true;
        }

        internal static bool IsChecked(object value)
        {
            return value != null && value != DBNull.Value && Convert.ToBoolean(value);
        }

        public override IEditor CreateEditor() { return new CheckEdit(this); }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public bool ShowMenu { get; set; } = true;

        public override IEditor CreateEditor() { return new PictureEdit(this); }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Step { get; set; } = 10;
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public bool PercentView { get; set; } = true;
        public bool ShowTitle { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }

        public override IEditor CreateEditor() { return new ProgressBarControl(this); }
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 10;
        public int LargeChange { get; set; } = 5;
        public TickStyle TickStyle { get; set; } = TickStyle.BottomRight;

        public override IEditor CreateEditor() { return new TrackBarEditor(this); }
    }

    /// <summary>Its editor here is a track bar with one thumb.</summary>
    public class RepositoryItemRangeTrackBar : RepositoryItemTrackBar { }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public List<RadioGroupItem> Items { get; } = new List<RadioGroupItem>();

        public override IEditor CreateEditor() { return new RadioGroupEditor(this); }
    }
}
