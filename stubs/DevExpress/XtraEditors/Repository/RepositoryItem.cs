// Stand-in for DevExpress WinForms (not the vendor's code).
// The contract between the editors and the places that host them (a ribbon BarEditItem, a grid cell):
// a repository item describes an editor and makes new ones of its kind; every editor is an IEditor.
using System;
using System.ComponentModel;
using System.Windows.Forms;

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
    public abstract partial class RepositoryItem : Component, ISupportInitialize
    {
        /// <summary>A new editor of this item's kind, with these properties.</summary>
        public abstract IEditor CreateEditor();

        public virtual void BeginInit() { }

        public virtual void EndInit() { }
    }
}
