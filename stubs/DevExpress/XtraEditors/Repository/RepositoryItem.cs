// Stand-in for DevExpress WinForms (not the vendor's code).
// The contract between the editors and the places that host them (a ribbon BarEditItem, a grid cell):
// a repository item describes an editor and makes new ones of its kind; every editor is an IEditor.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>An editor control as its host sees it.</summary>
    public interface IEditor
    {
        /// <summary>The control to show.</summary>
        Control Control { get; }

        /// <summary>The edited value; setting it from code raises no EditValueChanged.</summary>
        object EditValue { get; set; }

        /// <summary>Raised after the user changed EditValue.</summary>
        event EventHandler EditValueChanged;
    }
}

namespace DevExpress.XtraEditors.Repository
{
    internal static class AppearanceExtensions
    {
        /// <summary>Gives a control the font and colours that the appearance marks as used.</summary>
        internal static void ApplyTo(this AppearanceObject appearance, Control control)
        {
            if (appearance.Options.UseFont && appearance.Font != null) control.Font = appearance.Font;
            if (appearance.Options.UseForeColor) control.ForeColor = appearance.ForeColor;
            // WinForms editors take no transparent background; they keep their own then.
            if (appearance.Options.UseBackColor && appearance.BackColor.A == 255) control.BackColor = appearance.BackColor;
        }
    }

    /// <summary>The settings of an editor; editors made from one item share it, so later changes reach them all.</summary>
    public abstract partial class RepositoryItem : Component, ISupportInitialize
    {
        /// <summary>A new editor of this item's kind, with these properties.</summary>
        public abstract IEditor CreateEditor();

        public virtual void BeginInit() { }

        public virtual void EndInit() { }

        public string Name { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public bool AutoHeight { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
        public int EditValueChangedDelay { get; set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public bool ReadOnly { get; set; }
        public bool AllowFocused { get; set; } = true;
        public string NullText { get; set; } = "";

        /// <summary>The value as DisplayFormat shows it: a composite format ("{0:n2}") or a format string ("n0").</summary>
        internal string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value) return NullText;
            string format = DisplayFormat.FormatString;
            if (string.IsNullOrEmpty(format)) return value.ToString();
            if (format.Contains("{")) return string.Format(format, value);
            IFormattable formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(format, null) : value.ToString();
        }
    }
}
