/*
 * Lets the owner load a spectrometer list, then works on copies of the view's wavelength and range
 * tables each time the dialog is shown. The owner fills the parallel lists through the setters
 * before showing it, and position i in the spectrometer box is position i in each list. Picking a
 * spectrometer bounds the number inputs by its first and last pixel wavelengths. The Add buttons
 * turn the nanometres entered into pixel indices and append rows. OK replaces the view's rows with
 * the copies, and Cancel or closing discards them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DXWindowsApplication2
{
    /// <summary>
    /// 编辑时序波长
    /// The dialog of a sequence view: the user picks, per working spectrometer, the wavelengths and
    /// the wavelength ranges whose values the view follows over time. It edits copies of the view's
    /// two tables; OK writes them back, has the view build its series from them and sets
    /// SequenceView.ok, which any other way of closing leaves false.
    /// </summary>
    internal class EditWavelength : Form
    {
        /// <summary>
        /// Must not be null: the table helpers and OnVisibleChanged read from it without a check.
        /// </summary>
        private SequenceView sequenceView;
        private IList<int> spectrometerIndexList = new List<int>();
        /// <summary>
        /// One pixel-wavelength array per spectrometer, read as rising: index 0 is taken as the
        /// minimum, the last index as the maximum, and the range scan walks upward.
        /// </summary>
        private IList<double[]> wavelengthList = new List<double[]>();
        private IList<string> informationList = new List<string>();
        private IList<string> seriesNameList = new List<string>();
        private string spectrumViewName = "";
        /// <summary>
        /// Working copy bound to the grid; the view's own table changes only in accept_Click.
        /// </summary>
        private DataTable wavelengthTable;
        private DataTable rangeTable;

        #region 字段
        private ComboBox spectrometer;
        private GroupBox wavelengthGroup;
        private NumericUpDown wavelength;
        private Button addWavelength;
        private Button deleteWavelength;
        private DataGridView wavelengthGrid;
        private GroupBox rangeGroup;
        private NumericUpDown rangeStart;
        private NumericUpDown rangeEnd;
        private Button addRange;
        private Button deleteRange;
        private DataGridView rangeGrid;
        private Button accept;
        private Button cancel;
        #endregion

        public EditWavelength(SequenceView s)
        {
            sequenceView = s;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.spectrometer = new ComboBox();
            this.wavelengthGroup = new GroupBox();
            this.wavelength = new NumericUpDown();
            this.addWavelength = new Button();
            this.deleteWavelength = new Button();
            this.wavelengthGrid = new DataGridView();
            this.rangeGroup = new GroupBox();
            this.rangeStart = new NumericUpDown();
            this.rangeEnd = new NumericUpDown();
            this.addRange = new Button();
            this.deleteRange = new Button();
            this.rangeGrid = new DataGridView();
            this.accept = new Button();
            this.cancel = new Button();
            // 
            // spectrometer
            // 
            this.spectrometer.DropDownStyle = ComboBoxStyle.DropDownList;
            this.spectrometer.Location = new Point(12, 12);
            this.spectrometer.Size = new Size(456, 22);
            this.spectrometer.SelectedIndexChanged += new EventHandler(this.spectrometer_SelectedIndexChanged);
            // 
            // wavelengthGroup
            // 
            this.wavelengthGroup.Controls.AddRange(new Control[] { this.wavelength, this.addWavelength, this.deleteWavelength, this.wavelengthGrid });
            this.wavelengthGroup.Location = new Point(12, 44);
            this.wavelengthGroup.Size = new Size(456, 170);
            this.wavelengthGroup.Text = "Wavelength (nm)";
            this.wavelength.DecimalPlaces = 2;
            this.wavelength.Location = new Point(10, 22);
            this.wavelength.Size = new Size(100, 22);
            this.addWavelength.Location = new Point(120, 21);
            this.addWavelength.Size = new Size(75, 24);
            this.addWavelength.Text = "Add";
            this.addWavelength.Click += new EventHandler(this.addWavelength_Click);
            this.deleteWavelength.Location = new Point(205, 21);
            this.deleteWavelength.Size = new Size(75, 24);
            this.deleteWavelength.Text = "Delete";
            this.deleteWavelength.Click += new EventHandler(this.deleteWavelength_Click);
            InitGrid(this.wavelengthGrid);
            // 
            // rangeGroup
            // 
            this.rangeGroup.Controls.AddRange(new Control[] { this.rangeStart, this.rangeEnd, this.addRange, this.deleteRange, this.rangeGrid });
            this.rangeGroup.Location = new Point(12, 220);
            this.rangeGroup.Size = new Size(456, 170);
            this.rangeGroup.Text = "Range (nm)";
            this.rangeStart.DecimalPlaces = 2;
            this.rangeStart.Location = new Point(10, 22);
            this.rangeStart.Size = new Size(90, 22);
            this.rangeEnd.DecimalPlaces = 2;
            this.rangeEnd.Location = new Point(105, 22);
            this.rangeEnd.Size = new Size(90, 22);
            this.addRange.Location = new Point(205, 21);
            this.addRange.Size = new Size(75, 24);
            this.addRange.Text = "Add";
            this.addRange.Click += new EventHandler(this.addRange_Click);
            this.deleteRange.Location = new Point(290, 21);
            this.deleteRange.Size = new Size(75, 24);
            this.deleteRange.Text = "Delete";
            this.deleteRange.Click += new EventHandler(this.deleteRange_Click);
            InitGrid(this.rangeGrid);
            // 
            // accept, cancel
            // 
            this.accept.Location = new Point(312, 400);
            this.accept.Size = new Size(75, 24);
            this.accept.Text = "OK";
            this.accept.Click += new EventHandler(this.accept_Click);
            this.cancel.DialogResult = DialogResult.Cancel;
            this.cancel.Location = new Point(393, 400);
            this.cancel.Size = new Size(75, 24);
            this.cancel.Text = "Cancel";
            // 
            // EditWavelength
            // 
            this.AcceptButton = this.accept;
            this.CancelButton = this.cancel;
            this.ClientSize = new Size(480, 436);
            this.Controls.AddRange(new Control[] { this.spectrometer, this.wavelengthGroup, this.rangeGroup, this.accept, this.cancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Edit λs";
        }

        private void InitGrid(DataGridView g)
        {
            // Rows come and go only through the Add and Delete buttons, and full-row selection
            // lets DeleteSelectedRows work from SelectedRows.
            g.AllowUserToAddRows = false;
            g.AllowUserToDeleteRows = false;
            g.ReadOnly = true;
            g.RowHeadersVisible = false;
            g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            g.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            g.Location = new Point(10, 52);
            g.Size = new Size(436, 108);
        }

        public void SetSpectrometerIndexList(IList<int> l)
        {
            // Keeps the caller's list object itself rather than copying it.
            spectrometerIndexList = l;
        }

        public void SetWavelengthList(IList<double[]> l)
        {
            wavelengthList = l;
        }

        /// <summary>
        /// information holds "name(serial number)" per working spectrometer, names the name of
        /// its live series in the spectrum view.
        /// </summary>
        public void SetInformationList(IList<string> information, IList<string> names)
        {
            informationList = information;
            seriesNameList = names;
        }

        public void SetSpectrumViewName(string s)
        {
            spectrumViewName = s;
            // Writes into the view's tables, not the working copies; those take the new name at
            // the next showing.
            SetColumnValue("SpectrumView", s, -1);
        }

        /// <summary>
        /// The live series of the spectrometer at position index was renamed.
        /// </summary>
        public void SetSeriesName(int index, string s)
        {
            // seriesNameList is the view's own list, which the view has already changed.
            SetColumnValue("SeriesName", s, spectrometerIndexList[index]);
        }

        public void ClearSequenceInfo()
        {
            // Swaps in new empty lists, leaving the caller's lists untouched. The next showing
            // then has no spectrometers and disabled Add buttons.
            spectrometerIndexList = new List<int>();
            wavelengthList = new List<double[]>();
            informationList = new List<string>();
            seriesNameList = new List<string>();
        }

        /// <summary>
        /// Sets a column in the rows of the view's tables, in the rows of one spectrometer index or,
        /// with -1, in all.
        /// </summary>
        private void SetColumnValue(string column, string value, int index)
        {
            foreach (DataTable t in new DataTable[] { sequenceView.GetSequenceWavelengthTable(), sequenceView.GetSequenceRangeTable() })
            {
                foreach (DataRow r in t.Rows)
                {
                    // Compares as text, so an int or a string in the column matches alike; for
                    // example, index 2 matches rows whose SpectrometerIndex reads "2".
                    if (index == -1 || r["SpectrometerIndex"].ToString() == index.ToString())
                        r[column] = value;
                }
            }
        }

        /// <summary>
        /// Each showing starts from the view's tables and the current spectrometers.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Nothing is done on hiding; the state is rebuilt only when the dialog appears.
            if (!Visible)
                return;
            // Cleared first, so only accept_Click can leave it true for this showing.
            sequenceView.ok = false;
            this.Text = "Edit λs @ " + spectrumViewName;
            // Edits go to copies, so Cancel needs no undo.
            wavelengthTable = sequenceView.GetSequenceWavelengthTable().Copy();
            rangeTable = sequenceView.GetSequenceRangeTable().Copy();
            wavelengthGrid.DataSource = wavelengthTable;
            rangeGrid.DataSource = rangeTable;
            // Runs after DataSource is set, because the columns exist only once the grid is bound.
            HideIndexColumns(wavelengthGrid);
            HideIndexColumns(rangeGrid);
            spectrometer.Items.Clear();
            for (int i = 0; i < informationList.Count; i++)
                spectrometer.Items.Add(informationList[i] + "  " + seriesNameList[i]);
            bool b = spectrometer.Items.Count > 0;
            addWavelength.Enabled = b;
            addRange.Enabled = b;
            if (b)
                spectrometer.SelectedIndex = 0;
        }

        private void HideIndexColumns(DataGridView g)
        {
            foreach (DataGridViewColumn c in g.Columns)
                c.Visible = !c.Name.EndsWith("Index") && c.Name != "SpectrumView";
        }

        /// <summary>
        /// The inputs are bounded by the selected spectrometer's wavelengths.
        /// </summary>
        private void spectrometer_SelectedIndexChanged(object sender, EventArgs e)
        {
            double[] w = wavelengthList[spectrometer.SelectedIndex];
            // Rounded to the inputs' two decimal places. For pixels 200.004 to 1099.996, the
            // bounds become 200.00 and 1100.00 and the wavelength box starts at 650.00.
            decimal min = (decimal)Math.Round(w[0], 2);
            decimal max = (decimal)Math.Round(w[w.Length - 1], 2);
            foreach (NumericUpDown n in new NumericUpDown[] { wavelength, rangeStart, rangeEnd })
            {
                n.Minimum = min;
                n.Maximum = max;
            }
            wavelength.Value = (min + max) / 2;
            rangeStart.Value = min;
            rangeEnd.Value = max;
        }

        /// <summary>
        /// The first four columns that both tables start with: SpectrometerSN, SpectrometerIndex,
        /// SpectrumView, SeriesName.
        /// </summary>
        private DataRow NewRow(DataTable t)
        {
            int i = spectrometer.SelectedIndex;
            string info = informationList[i];
            DataRow r = t.NewRow();
            // The serial is the text after the last '(' with ')' trimmed, so "Dev(S1)" gives "S1".
            // With no '(' the whole text is kept.
            r["SpectrometerSN"] = info.Substring(info.LastIndexOf('(') + 1).TrimEnd(')');
            r["SpectrometerIndex"] = spectrometerIndexList[i];
            r["SpectrumView"] = spectrumViewName;
            r["SeriesName"] = seriesNameList[i];
            return r;
        }

        /// <summary>
        /// Follows the pixel nearest to the wavelength entered; the table shows that pixel's
        /// wavelength.
        /// </summary>
        private void addWavelength_Click(object sender, EventArgs e)
        {
            double[] w = wavelengthList[spectrometer.SelectedIndex];
            double v = (double)wavelength.Value;
            // Linear scan for the nearest pixel. Ties keep the earlier pixel because of the strict
            // <, so with pixels 500.0 and 500.5, an entry of 500.25 picks pixel 0.
            int k = 0;
            for (int j = 1; j < w.Length; j++)
            {
                if (Math.Abs(w[j] - v) < Math.Abs(w[k] - v))
                    k = j;
            }
            DataRow r = NewRow(wavelengthTable);
            // Shown as two-decimal text; WavelengthIndex carries the exact pixel. Clicking twice
            // adds the same pixel twice.
            r["Wavelength"] = w[k].ToString("0.00");
            r["WavelengthIndex"] = k;
            wavelengthTable.Rows.Add(r);
        }

        /// <summary>
        /// A range follows the mean of the pixels from Start to End. StartIndex is the first of
        /// them and EndIndex the one after the last, as the view averages from StartIndex up to
        /// but without EndIndex.
        /// </summary>
        private void addRange_Click(object sender, EventArgs e)
        {
            double[] w = wavelengthList[spectrometer.SelectedIndex];
            double start = (double)rangeStart.Value;
            double end = (double)rangeEnd.Value;
            // s is the first pixel at or above start, and t is one past the last at or below end.
            // With pixels 400, 401, 402 and 403, a range of 400.5 to 402.5 gives s = 1 and t = 3,
            // stored as 401.00 to 402.00.
            int s = 0;
            while (s < w.Length && w[s] < start)
                s++;
            int t = s;
            while (t < w.Length && w[t] <= end)
                t++;
            // t begins at s, so it equals s when no pixel falls inside, including when start
            // exceeds end; no row is added.
            if (t <= s)
            {
                MessageBox.Show("No pixel lies in this range.", "Tips", MessageBoxButtons.OK);
                return;
            }
            DataRow r = NewRow(rangeTable);
            r["Start"] = w[s].ToString("0.00");
            r["End"] = w[t - 1].ToString("0.00");
            r["StartIndex"] = s;
            r["EndIndex"] = t;
            rangeTable.Rows.Add(r);
        }

        private void deleteWavelength_Click(object sender, EventArgs e)
        {
            DeleteSelectedRows(wavelengthGrid, wavelengthTable);
        }

        private void deleteRange_Click(object sender, EventArgs e)
        {
            DeleteSelectedRows(rangeGrid, rangeTable);
        }

        private void DeleteSelectedRows(DataGridView g, DataTable t)
        {
            // Rows are gathered first because removing them while walking SelectedRows would
            // change that collection mid-loop.
            List<DataRow> rows = new List<DataRow>();
            foreach (DataGridViewRow r in g.SelectedRows)
                rows.Add(((DataRowView)r.DataBoundItem).Row);
            foreach (DataRow r in rows)
                t.Rows.Remove(r);
        }

        private void accept_Click(object sender, EventArgs e)
        {
            // Both tables are filled before SetSequenceSeries, which builds the series from them.
            CopyRows(wavelengthTable, sequenceView.GetSequenceWavelengthTable());
            CopyRows(rangeTable, sequenceView.GetSequenceRangeTable());
            sequenceView.SetSequenceSeries();
            sequenceView.ok = true;
            // Setting DialogResult closes the modal dialog and returns OK to the caller of
            // ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void CopyRows(DataTable from, DataTable to)
        {
            // Old rows are cleared first, so the result mirrors the copy exactly. ImportRow fits
            // because the copy came from this very table.
            to.Rows.Clear();
            foreach (DataRow r in from.Rows)
                to.ImportRow(r);
        }
    }
}
