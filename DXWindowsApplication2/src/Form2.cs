/*
 * Draws a CIE 1931 chromaticity plot once, into a bitmap the size of the picture box, and shows
 * that bitmap on the form. The constructor needs a fixed order: InitializeComponent creates the
 * picture box, the bitmap is sized from it, and only then can DrawDiagram run, because it reads
 * the bitmap's size. The locus is read from the data file, and the caller's x and y strings are
 * parsed to place the marker. save_Click writes the same bitmap to disk, so the saved file always
 * matches what the form shows.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace DXWindowsApplication2
{
    /// <summary>
    /// 导出色品图
    /// The CIE 1931 chromaticity diagram with one point, the selected series' chromaticity, and its
    /// x, y, z. The locus comes from data\ChromaticityDiagramLine.dat, read as the chroma view reads
    /// it. Save writes the picture to a PNG, BMP or JPEG file, after the extension chosen.
    /// </summary>
    public class Form2 : Form
    {
        /// <summary>
        /// Drawn only in the constructor, then shown by picture and written by save_Click; it is
        /// kept for the life of the form.
        /// </summary>
        private Bitmap diagram;

        #region 字段
        private PictureBox picture;
        private Button save;
        private Button close;
        private SaveFileDialog saveFileDialog;
        #endregion

        public Form2(string x, string y, string z)
        {
            InitializeComponent();
            // The 560 by 600 size comes from InitializeComponent, so the bitmap cannot be created
            // any earlier.
            diagram = new Bitmap(picture.Width, picture.Height);
            using (Graphics g = Graphics.FromImage(diagram))
                DrawDiagram(g, x, y, z);
            picture.Image = diagram;
        }

        private void InitializeComponent()
        {
            this.picture = new PictureBox();
            this.save = new Button();
            this.close = new Button();
            this.saveFileDialog = new SaveFileDialog();
            // 
            // picture
            // 
            this.picture.Location = new Point(12, 12);
            this.picture.Size = new Size(560, 600);
            // 
            // save, close
            // 
            this.save.Location = new Point(416, 622);
            this.save.Size = new Size(75, 24);
            this.save.Text = "Save";
            this.save.Click += new EventHandler(this.save_Click);
            this.close.DialogResult = DialogResult.Cancel;
            this.close.Location = new Point(497, 622);
            this.close.Size = new Size(75, 24);
            this.close.Text = "Close";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "PNG|*.png|BMP|*.bmp|JPEG|*.jpg;*.jpeg";
            this.saveFileDialog.FileName = "Chromaticity Diagram";
            // 
            // Form2
            // 
            this.CancelButton = this.close;
            this.ClientSize = new Size(584, 658);
            this.Controls.AddRange(new Control[] { this.picture, this.save, this.close });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "CIE 1931 Chromaticity Diagram";
        }

        /// <summary>
        /// Axes x from 0 to 0.8 and y from 0 to 0.9 with a grid every 0.1, the locus points in
        /// their colours, the point (x, y) as a cross and the three values in the upper right.
        /// </summary>
        private void DrawDiagram(Graphics g, string x, string y, string z)
        {
            // Leaves 50 pixels on the left for the y labels and 40 at the bottom for the x labels;
            // with a 560 by 600 bitmap this gives the rectangle (50, 20, 490, 540).
            Rectangle plot = new Rectangle(50, 20, diagram.Width - 70, diagram.Height - 60);
            // Maps chromaticity to pixels, for example (0.4, 0.45) becomes (50 + 0.5 × 490, 560 −
            // 0.5 × 540) = (295, 290).
            Func<double, double, PointF> toPixel = (cx, cy) =>
                new PointF((float)(plot.Left + cx / 0.8 * plot.Width), (float)(plot.Bottom - cy / 0.9 * plot.Height));
            g.Clear(Color.White);
            using (Font font = new Font("Arial", 9))
            {
                // The y axis runs to 0.9 and gets ten grid lines, but the x axis stops at 0.8, so
                // vertical lines are skipped when i is 9.
                for (int i = 0; i <= 9; i++)
                {
                    double v = i / 10.0;
                    if (i <= 8)
                    {
                        PointF p = toPixel(v, 0);
                        g.DrawLine(Pens.Gainsboro, p.X, plot.Top, p.X, plot.Bottom);
                        g.DrawString(v.ToString("0.0"), font, Brushes.Black, p.X - 10, plot.Bottom + 4);
                    }
                    PointF q = toPixel(0, v);
                    g.DrawLine(Pens.Gainsboro, plot.Left, q.Y, plot.Right, q.Y);
                    g.DrawString(v.ToString("0.0"), font, Brushes.Black, plot.Left - 28, q.Y - 7);
                }
                g.DrawRectangle(Pens.Black, plot);
                g.DrawString("x", font, Brushes.Black, plot.Left + plot.Width / 2, plot.Bottom + 20);
                g.DrawString("y", font, Brushes.Black, plot.Left - 45, plot.Top + plot.Height / 2);

                // Each line must hold at least five space-separated numbers: x, y, then three
                // colour parts in 0 to 1, scaled to 0 to 255. A part outside that range makes
                // Color.FromArgb throw, and the numbers are parsed with the current culture.
                using (StreamReader sr = new StreamReader(Application.StartupPath + "//data//ChromaticityDiagramLine.dat"))
                {
                    while (!sr.EndOfStream)
                    {
                        string[] p = sr.ReadLine().Split(' ');
                        PointF pt = toPixel(Convert.ToDouble(p[0]), Convert.ToDouble(p[1]));
                        Color c = Color.FromArgb(Convert.ToInt32(Convert.ToDouble(p[2]) * 255),
                            Convert.ToInt32(Convert.ToDouble(p[3]) * 255), Convert.ToInt32(Convert.ToDouble(p[4]) * 255));
                        // A 3 by 3 square centred on the locus point.
                        using (Brush b = new SolidBrush(c))
                            g.FillRectangle(b, pt.X - 1, pt.Y - 1, 3, 3);
                    }
                }

                // Only x and y are parsed, so text that is not a number fails here while the
                // constructor is running; z is only displayed.
                PointF s = toPixel(Convert.ToDouble(x), Convert.ToDouble(y));
                g.DrawLine(Pens.Black, s.X - 6, s.Y, s.X + 6, s.Y);
                g.DrawLine(Pens.Black, s.X, s.Y - 6, s.X, s.Y + 6);
                g.DrawString("x = " + x + "\ny = " + y + "\nz = " + z, font, Brushes.Black, plot.Right - 100, plot.Top + 10);
            }
        }

        private void save_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;
            ImageFormat format = ImageFormat.Png;
            // Only .bmp, .jpg and .jpeg change the format, so any other extension is still written
            // as PNG.
            switch (Path.GetExtension(saveFileDialog.FileName).ToLower())
            {
                case ".bmp":
                    format = ImageFormat.Bmp;
                    break;
                case ".jpg":
                case ".jpeg":
                    format = ImageFormat.Jpeg;
                    break;
            }
            diagram.Save(saveFileDialog.FileName, format);
        }
    }
}
