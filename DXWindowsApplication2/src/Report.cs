/*
 * Builds a one-page report from a snapshot of a chart and the list of its series. A view-specific
 * constructor passes its chart and list to the private constructor, which copies the chart into
 * chartImage, records the time and attaches the print handler. The preview is then drawn onto an
 * A4-sized bitmap. DrawPage is shared by the preview and by printing, so both use the same
 * snapshot and time and differ only in the bounds they are given. Print first checks that a
 * printer exists and then lets the user confirm through a print dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using AxTeeChart;
using SolbeRa.MorphoControl;

namespace DXWindowsApplication2
{
    /// <summary>
    /// 报表
    /// The report of a spectrum, Raman or chroma view: a picture of its chart as it is now and a
    /// table of its series (name, spectrometer, integration time, average). The dialog previews
    /// the page; Print sends the same page to a printer.
    /// </summary>
    internal class Report : Form
    {
        /// <summary>
        /// Captured once at construction, so later changes to the chart do not appear in the
        /// preview or the printout.
        /// </summary>
        private Bitmap chartImage;
        private IList<ISeriesInfo> seriesInfoList;
        /// <summary>
        /// Fixed at construction, so the preview and every printout show the same time.
        /// </summary>
        private DateTime time;
        private PrintDocument document;

        #region 字段
        private ToolStrip toolStrip;
        private ToolStripButton print;
        private ToolStripButton close;
        private Panel pagePanel;
        private PictureBox page;
        #endregion

        public Report(SpectrumView v)
            : this(v.GetChart(), v.GetSeriesInfoList())
        {
        }

        public Report(RamanView v)
            : this(v.GetChart(), v.GetSeriesInfoList())
        {
        }

        public Report(ChromaView v)
            : this(v.GetChart(), v.GetSeriesInfoList())
        {
        }

        private Report(AxTChart chart, IList<ISeriesInfo> list)
        {
            // Bitmap cannot have a zero size, so a chart of width or height 0 is captured as a
            // 1-pixel bitmap.
            chartImage = new Bitmap(Math.Max(1, chart.Width), Math.Max(1, chart.Height));
            chart.DrawToBitmap(chartImage, new Rectangle(0, 0, chartImage.Width, chartImage.Height));
            seriesInfoList = list;
            time = DateTime.Now;
            document = new PrintDocument();
            document.DocumentName = "Report";
            // The handler never sets HasMorePages, so each print job has exactly one page.
            document.PrintPage += new PrintPageEventHandler(document_PrintPage);
            // Must run before page.Image is set below, because it creates page.
            InitializeComponent();
            // An A4 page at the screen's 96 dpi, with 60 pixels of margin.
            Bitmap b = new Bitmap(794, 1123);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                // On the 794 by 1123 bitmap the bounds are (60, 60, 674, 1003).
                DrawPage(g, new Rectangle(60, 60, b.Width - 120, b.Height - 120));
            }
            page.Image = b;
        }

        private void InitializeComponent()
        {
            this.toolStrip = new ToolStrip();
            this.print = new ToolStripButton();
            this.close = new ToolStripButton();
            this.pagePanel = new Panel();
            this.page = new PictureBox();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new ToolStripItem[] { this.print, this.close });
            this.print.Text = "Print";
            this.print.Click += new EventHandler(this.print_Click);
            this.close.Text = "Close";
            this.close.Click += new EventHandler(this.close_Click);
            // 
            // pagePanel, page
            // 
            this.pagePanel.AutoScroll = true;
            this.pagePanel.BackColor = Color.Gray;
            this.pagePanel.Controls.Add(this.page);
            this.pagePanel.Dock = DockStyle.Fill;
            this.page.Location = new Point(10, 10);
            this.page.SizeMode = PictureBoxSizeMode.AutoSize;
            // 
            // Report
            // 
            this.ClientSize = new Size(840, 700);
            this.Controls.Add(this.pagePanel);
            this.Controls.Add(this.toolStrip);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Report";
        }

        /// <summary>
        /// The page inside bounds: the title and time, the chart scaled to the width, then one
        /// line per series. Lines that do not fit on the page are left out.
        /// </summary>
        private void DrawPage(Graphics g, Rectangle bounds)
        {
            using (Font titleFont = new Font("Arial", 16, FontStyle.Bold))
            using (Font headFont = new Font("Arial", 9, FontStyle.Bold))
            using (Font font = new Font("Arial", 9))
            {
                float y = bounds.Top;
                g.DrawString("Report", titleFont, Brushes.Black, bounds.Left, y);
                y += titleFont.GetHeight(g);
                g.DrawString(time.ToString("yyyy-MM-dd HH:mm:ss"), font, Brushes.Black, bounds.Left, y);
                y += 2 * font.GetHeight(g);

                // Keeps the chart's aspect ratio; for example, a 600 by 400 chart at a width of
                // 674 is drawn 449.3 high.
                float h = (float)bounds.Width * chartImage.Height / chartImage.Width;
                g.DrawImage(chartImage, bounds.Left, y, bounds.Width, h);
                y += h + font.GetHeight(g);

                // Column starts at 0, 25, 60 and 80 percent of the width; at a width of 674 they
                // fall at 60, 228.5, 464.4 and 599.2.
                float[] x = { bounds.Left, bounds.Left + bounds.Width * 0.25f, bounds.Left + bounds.Width * 0.6f, bounds.Left + bounds.Width * 0.8f };
                DrawLine(g, headFont, x, y, new string[] { "Name", "Spectrometer", "Integration Time", "Average" });
                y += headFont.GetHeight(g);
                g.DrawLine(Pens.Black, bounds.Left, y, bounds.Right, y);
                foreach (ISeriesInfo s in seriesInfoList)
                {
                    // Only the series lines are checked against the bottom; a row whose full
                    // height would pass it is not drawn, and neither is any row after it.
                    if (y + font.GetHeight(g) > bounds.Bottom)
                        break;
                    DrawLine(g, font, x, y, new string[] {
                        s.GetSeriesName(),
                        s.GetSpectrometerName() + "(" + s.GetSpectrometerSeiralNumber() + ")",
                        s.GetIntegrationTime() + " " + s.GetIntegrationTimeUnit(),
                        s.GetAverage().ToString() });
                    y += font.GetHeight(g);
                }
            }
        }

        /// <summary>
        /// x needs at least as many entries as text; both callers pass four of each.
        /// </summary>
        private void DrawLine(Graphics g, Font font, float[] x, float y, string[] text)
        {
            for (int i = 0; i < text.Length; i++)
                g.DrawString(text[i], font, Brushes.Black, x[i], y);
        }

        private void document_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Printing lays the page out inside the printer's margin bounds instead of the
            // preview's fixed rectangle, so the chart width and the columns scale to that page.
            DrawPage(e.Graphics, e.MarginBounds);
        }

        private void print_Click(object sender, EventArgs e)
        {
            // With no printer installed, a tip is shown and no print dialog is opened.
            if (PrinterSettings.InstalledPrinters.Count == 0)
            {
                MessageBox.Show("No printer is installed.", "Tips", MessageBoxButtons.OK);
                return;
            }
            PrintDialog dialog = new PrintDialog();
            dialog.Document = document;
            // The dialog edits the settings of document itself, so whatever the user chooses is
            // used by this Print call.
            if (dialog.ShowDialog() == DialogResult.OK)
                document.Print();
        }

        private void close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
