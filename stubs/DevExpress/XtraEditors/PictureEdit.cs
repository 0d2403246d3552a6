// Stand-in for DevExpress WinForms (not the vendor's code): the picture and progress editors on a
// WinForms PictureBox and ProgressBar.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Shows its EditValue, an Image or the bytes of one; also the editor of an image-edit item.</summary>
    public class PictureEdit : PictureBox, IEditor
    {
        private readonly RepositoryItem properties;
        private object editValue;

        public PictureEdit() : this(new RepositoryItemPictureEdit()) { }

        internal PictureEdit(RepositoryItem properties)
        {
            this.properties = properties;
            SizeMode = PictureBoxSizeMode.Zoom;
        }

        public RepositoryItemPictureEdit Properties { get { return properties as RepositoryItemPictureEdit; } }
        public object MenuManager { get; set; }
        public object StyleController { get; set; }

        Control IEditor.Control { get { return this; } }

        /// <summary>Never raised: the picture is not edited by the user.</summary>
        public event EventHandler EditValueChanged { add { } remove { } }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                byte[] bytes = value as byte[];
                Image = bytes != null ? Image.FromStream(new MemoryStream(bytes)) : value as Image;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            properties.Appearance.ApplyTo(this);
        }
    }

    /// <summary>EditValue may be a number or numeric text; the bar shows it within Properties.Minimum..Maximum.</summary>
    public class ProgressBarControl : ProgressBar, IEditor
    {
        private readonly RepositoryItemProgressBar properties;
        private object editValue;

        public ProgressBarControl() : this(new RepositoryItemProgressBar()) { }

        internal ProgressBarControl(RepositoryItemProgressBar properties) { this.properties = properties; }

        public RepositoryItemProgressBar Properties { get { return properties; } }
        public object StyleController { get; set; }

        Control IEditor.Control { get { return this; } }

        /// <summary>Never raised: progress is not edited by the user.</summary>
        public event EventHandler EditValueChanged { add { } remove { } }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                Minimum = properties.Minimum;
                Maximum = properties.Maximum;
                int position = value == null ? Minimum : (int)Convert.ToDouble(value);
                Value = Math.Min(Math.Max(position, Minimum), Maximum);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            properties.Appearance.ApplyTo(this);
            Step = properties.Step;
        }
    }
}
