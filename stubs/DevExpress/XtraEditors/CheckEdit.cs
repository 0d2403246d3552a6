// Stand-in for DevExpress WinForms (not the vendor's code): a check editor on a WinForms CheckBox.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// EditValue holds a boxed bool. A user click first raises Properties.CheckedChanged with the old value
    /// still in place and toggles only if no handler changed the value (see RepositoryItemCheckEdit.ToggleByUser);
    /// the CheckBox's own CheckedChanged follows every change of Checked.
    /// </summary>
    public class CheckEdit : CheckBox, IEditor
    {
        private readonly RepositoryItemCheckEdit properties;
        private object editValue = false;

        public CheckEdit() : this(new RepositoryItemCheckEdit()) { }

        internal CheckEdit(RepositoryItemCheckEdit properties)
        {
            this.properties = properties;
            AutoCheck = false;
        }

        public RepositoryItemCheckEdit Properties { get { return properties; } }
        public object MenuManager { get; set; }
        public object StyleController { get; set; }

        Control IEditor.Control { get { return this; } }

        /// <summary>Raised after a user click toggled the value.</summary>
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                Checked = RepositoryItemCheckEdit.IsChecked(value);
            }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (RepositoryItemCheckEdit.IsChecked(editValue) != Checked) editValue = Checked;
            base.OnCheckedChanged(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (properties.ToggleByUser(this, () => editValue, value => EditValue = value))
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            base.OnClick(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            properties.Appearance.ApplyTo(this);
            Text = properties.Caption;
        }
    }
}
