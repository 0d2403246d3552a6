using System;
using System.Windows.Forms;

namespace DXWindowsApplication2
{
    /// <summary>
    /// The window that Program runs: it owns the message loop, shows the main form and hides
    /// itself. The program ends when the main form closes (Form1_FormClosed calls Application.Exit).
    /// </summary>
    public class Start : Form
    {
        private readonly Form1 mainForm;

        public Start(Form1 mainForm)
        {
            this.mainForm = mainForm;
            ShowInTaskbar = false;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Hide();
            mainForm.Show();
        }
    }
}
