// Stand-in for DevExpress WinForms (not the vendor's code): text editors on a WinForms TextBox.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A text box whose EditValue keeps the object it was given and shows it through DisplayFormat.</summary>
    public class TextEdit : TextBox, IEditor
    {
        private readonly RepositoryItemTextEdit properties;
        private object editValue;
        private bool showing;

        public TextEdit() : this(new RepositoryItemTextEdit()) { }

        internal TextEdit(RepositoryItemTextEdit properties) { this.properties = properties; }

        public RepositoryItemTextEdit Properties { get { return properties; } }
        public object MenuManager { get; set; }
        public object StyleController { get; set; }

        Control IEditor.Control { get { return this; } }

        /// <summary>Raised after the user changed the text.</summary>
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                Show(properties.GetDisplayText(value));
            }
        }

        /// <summary>Text set from code becomes the EditValue, as typed text does.</summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                editValue = value;
                Show(value);
            }
        }

        private void Show(string text)
        {
            showing = true;
            base.Text = text;
            showing = false;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (showing || properties == null) return;
            editValue = base.Text;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The border is set before the handle is made: Mono makes a changed border a new window and leaves the old one on screen.</summary>
        protected override void CreateHandle()
        {
            if (properties.BorderStyle == BorderStyles.NoBorder) BorderStyle = BorderStyle.None;
            base.CreateHandle();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            properties.Appearance.ApplyTo(this);
            ReadOnly = properties.ReadOnly;
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : this(new RepositoryItemMemoEdit()) { }

        internal MemoEdit(RepositoryItemMemoEdit properties) : base(properties) { Multiline = true; }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ScrollBars = Properties.ScrollBars;
        }
    }

    /// <summary>A text box with a button for each of Properties.Buttons; pressing one raises ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        public ButtonEdit() : this(new RepositoryItemButtonEdit()) { }

        internal ButtonEdit(RepositoryItemButtonEdit properties) : base(properties) { }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        public event ButtonPressedEventHandler ButtonClick;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (Controls.Count > 0) return;   // a handle made again keeps its buttons
            foreach (EditorButton editorButton in Properties.Buttons)
            {
                Button button = new Button { Text = editorButton.Kind == ButtonPredefines.Combo ? "v" : "...", Dock = DockStyle.Right, Width = 20, Cursor = Cursors.Default };
                button.Click += (sender, args) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs(editorButton));
                Controls.Add(button);
            }
        }
    }
}
