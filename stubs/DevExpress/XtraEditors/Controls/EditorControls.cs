// Stand-in for DevExpress WinForms (not the vendor's code): the items, event arguments and settings
// that editors and repository items hold.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple }
    public enum ButtonPredefines { Ellipsis, Combo }
    public enum EditValueChangedFiringMode { Default, Buffered }
    public enum ProgressViewStyle { Solid, Broken }
    public enum StyleIndeterminate { Grayed, Unchecked, Inactive }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    /// <summary>A button inside an editor; a ButtonEdit raises ButtonClick when it is pressed.</summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }

        public EditorButton(ButtonPredefines kind) { Kind = kind; }

        public ButtonPredefines Kind { get; set; }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>An entry of a checked combo box: a value and whether it is checked.</summary>
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem(object value) : this(value, CheckState.Unchecked) { }

        public CheckedListBoxItem(object value, CheckState checkState)
        {
            Value = value;
            CheckState = checkState;
        }

        public object Value { get; set; }
        public CheckState CheckState { get; set; }

        public override string ToString() { return Convert.ToString(Value); }
    }

    /// <summary>A choice of a radio group: the value it stands for and the text shown.</summary>
    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }
        public string Description { get; set; }
    }
}
