// Stand-in for DevExpress WinForms (not the vendor's code): a combo editor on a WinForms ComboBox.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// The choices are Properties.Items, copied into the ComboBox whenever they are shown. EditValue keeps the
    /// very object it was given or the item the user picked (callers compare it by reference), or the typed text.
    /// SelectedIndex is the position of EditValue in Properties.Items.
    /// </summary>
    public class ComboBoxEdit : ComboBox, IEditor
    {
        private readonly RepositoryItemComboBox properties;
        private object editValue;
        private bool showing;

        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }

        internal ComboBoxEdit(RepositoryItemComboBox properties) { this.properties = properties; }

        public RepositoryItemComboBox Properties { get { return properties; } }
        public object MenuManager { get; set; }
        public object StyleController { get; set; }

        Control IEditor.Control { get { return this; } }

        /// <summary>Raised after the user picked an item or typed.</summary>
        public event EventHandler EditValueChanged;

        /// <summary>The same event as Properties.SelectedIndexChanged, raised with this editor as sender.</summary>
        public new event EventHandler SelectedIndexChanged
        {
            add { properties.SelectedIndexChanged += value; }
            remove { properties.SelectedIndexChanged -= value; }
        }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                ShowValue();
            }
        }

        public new int SelectedIndex
        {
            get { return properties.Items.IndexOf(editValue); }
            set
            {
                EditValue = value >= 0 && value < properties.Items.Count ? properties.Items[value] : null;
                properties.RaiseSelectedIndexChanged(this);
            }
        }

        private void ShowValue()
        {
            showing = true;
            if (base.Items.Count != properties.Items.Count || !ItemsMatch())
            {
                base.Items.Clear();
                base.Items.AddRange(properties.Items.ToArray());
            }
            int index = properties.Items.IndexOf(editValue);
            base.SelectedIndex = index;
            if (index < 0 && DropDownStyle != ComboBoxStyle.DropDownList) base.Text = Convert.ToString(editValue);
            showing = false;
        }

        private bool ItemsMatch()
        {
            for (int i = 0; i < properties.Items.Count; i++)
                if (!ReferenceEquals(base.Items[i], properties.Items[i])) return false;
            return true;
        }

        protected override void OnDropDown(EventArgs e)
        {
            ShowValue();
            base.OnDropDown(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (showing || base.SelectedIndex < 0) return;
            editValue = properties.Items[base.SelectedIndex];
            properties.RaiseSelectedIndexChanged(this);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (showing || properties == null || base.SelectedIndex >= 0) return;
            editValue = base.Text;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            properties.Appearance.ApplyTo(this);
            if (properties.TextEditStyle != TextEditStyles.Standard) DropDownStyle = ComboBoxStyle.DropDownList;
            ShowValue();
        }
    }
}
