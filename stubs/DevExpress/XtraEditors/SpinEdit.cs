// Stand-in for DevExpress WinForms (not the vendor's code): a number editor on a WinForms NumericUpDown.
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// EditValue keeps the object it was given, unclamped, so that a value may come before Properties.MinValue
    /// and MaxValue; user input is held within them (both 0: no limits) and becomes a decimal EditValue.
    /// </summary>
    public class SpinEdit : NumericUpDown, IEditor
    {
        private readonly RepositoryItemSpinEdit properties;
        private object editValue;
        private bool showing;

        public SpinEdit() : this(new RepositoryItemSpinEdit()) { }

        internal SpinEdit(RepositoryItemSpinEdit properties)
        {
            this.properties = properties;
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
        }

        public RepositoryItemSpinEdit Properties { get { return properties; } }
        public object MenuManager { get; set; }
        public object StyleController { get; set; }

        Control IEditor.Control { get { return this; } }

        /// <summary>Raised after the user changed the number.</summary>
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                decimal number;
                showing = true;
                if (decimal.TryParse(Convert.ToString(value, CultureInfo.CurrentCulture), NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                {
                    Value = number;
                    UpdateEditText();
                }
                else Text = Convert.ToString(value);
                showing = false;
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            if (!showing && properties != null)
            {
                if (properties.MinValue < properties.MaxValue && (Value < properties.MinValue || Value > properties.MaxValue))
                {
                    Value = Math.Min(Math.Max(Value, properties.MinValue), properties.MaxValue);
                    return;
                }
                editValue = Value;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
            base.OnValueChanged(e);
        }

        /// <summary>Typed text counts before Leave is raised, as the callers read EditValue there.</summary>
        protected override void OnLeave(EventArgs e)
        {
            PostEditText();
            base.OnLeave(e);
        }

        /// <summary>Mono keeps ChangingText set when the shown text is unchanged, and the next typed key would not count.</summary>
        protected override void UpdateEditText()
        {
            base.UpdateEditText();
            ChangingText = false;
        }

        /// <summary>Typed text becomes the value, as on Enter or on leaving the editor.</summary>
        internal void PostEditText()
        {
            if (UserEdit) ValidateEditText();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            properties.Appearance.ApplyTo(this);
            Increment = properties.Increment;
        }
    }
}
