// Stand-in for the TeeChart ActiveX control (not the vendor's code): the axes, series, canvas, panel and
// header that AxTChart hands out through the program's own TeeChart interfaces.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TeeChart;

namespace AxTeeChart
{
    internal class ChartAxes : IAxes
    {
        internal readonly ChartAxis LeftAxis;
        internal readonly ChartAxis BottomAxis;

        internal ChartAxes(AxTChart chart)
        {
            LeftAxis = new ChartAxis(chart, false);
            BottomAxis = new ChartAxis(chart, true);
        }

        public IAxis Left => LeftAxis;
        public IAxis Bottom => BottomAxis;
    }

    /// <summary>
    /// Follows the data until Minimum, Maximum or SetMinMax is first set. Values map linearly onto
    /// the plot area: the bottom axis from left to right, the left axis from bottom to top, each
    /// reversed when Inverted.
    /// </summary>
    internal class ChartAxis : IAxis
    {
        private readonly AxTChart chart;
        private readonly ChartCaption title;
        private bool automatic = true;
        private double minimum;
        private double maximum;
        private double increment;
        private bool inverted;

        internal ChartAxis(AxTChart chart, bool horizontal)
        {
            this.chart = chart;
            Horizontal = horizontal;
            title = new ChartCaption(chart);
        }

        internal bool Horizontal { get; }

        public double Minimum
        {
            get
            {
                Bounds(out double min, out double max);
                return min;
            }
            set { SetMinMax(value, Maximum); }
        }

        public double Maximum
        {
            get
            {
                Bounds(out double min, out double max);
                return max;
            }
            set { SetMinMax(Minimum, value); }
        }

        private void Bounds(out double min, out double max)
        {
            if (automatic)
            {
                chart.DataRange(Horizontal, out min, out max);
                return;
            }
            min = minimum;
            max = maximum;
        }

        public double Increment
        {
            get { return increment; }
            set
            {
                increment = value;
                chart.Invalidate();
            }
        }

        public bool Inverted
        {
            get { return inverted; }
            set
            {
                inverted = value;
                chart.Invalidate();
            }
        }

        public IAxisTitle Title => title;

        public void SetMinMax(double AMin, double AMax)
        {
            automatic = false;
            minimum = AMin;
            maximum = AMax;
            chart.Invalidate();
        }

        public int CalcXPosValue(double SomeValue)
        {
            return Pos(SomeValue);
        }

        public int CalcYPosValue(double SomeValue)
        {
            return Pos(SomeValue);
        }

        public double CalcPosPoint(int SomeValue)
        {
            Rectangle area = chart.PlotArea;
            double f = Horizontal ? (double)(SomeValue - area.Left) / area.Width : (double)(area.Bottom - SomeValue) / area.Height;
            if (inverted)
                f = 1 - f;
            Bounds(out double min, out double max);
            return min + f * (max - min);
        }

        internal int Pos(double value)
        {
            return (int)Math.Round(Mapper()(value));
        }

        /// <summary>
        /// Maps values to pixels with the bounds and plot area of the moment, kept within a million
        /// pixels of the plot area so that far-off points still draw.
        /// </summary>
        internal Func<double, float> Mapper()
        {
            Rectangle area = chart.PlotArea;
            Bounds(out double min, out double max);
            return value =>
            {
                double f = max == min ? 0 : (value - min) / (max - min);
                if (inverted)
                    f = 1 - f;
                double p = Horizontal ? area.Left + f * area.Width : area.Bottom - f * area.Height;
                return (float)Math.Max(-1e6, Math.Min(1e6, p));
            };
        }

        /// <summary>
        /// The grid step: Increment while it gives at most 100 lines, else a step of 1, 2 or 5 times a
        /// power of ten that gives about ten.
        /// </summary>
        internal double Step()
        {
            double span = Math.Abs(Maximum - Minimum);
            if (span == 0 || double.IsNaN(span) || double.IsInfinity(span))
                return 1;
            if (increment > 0 && span / increment <= 100)
                return increment;
            double power = Math.Pow(10, Math.Floor(Math.Log10(span / 10)));
            foreach (double factor in new[] { 1.0, 2.0, 5.0 })
            {
                if (span / (factor * power) <= 10)
                    return factor * power;
            }
            return 10 * power;
        }
    }

    /// <summary>
    /// An axis title or the chart's header.
    /// </summary>
    internal class ChartCaption : IAxisTitle, ITitles
    {
        private readonly AxTChart chart;
        private string caption = "";

        internal ChartCaption(AxTChart chart)
        {
            this.chart = chart;
        }

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value ?? "";
                chart.Invalidate();
            }
        }
    }

    /// <summary>
    /// Points kept as three parallel lists: X, Y and the colour each point was added with (0 for
    /// none, when the series colour is used). The indexer reads and writes Y.
    /// </summary>
    internal class ChartSeries : ISeries
    {
        private readonly AxTChart chart;
        private readonly ChartValueList xValues;
        private readonly ChartValueList yValues;
        private readonly ChartPen pen;
        private bool active = true;
        private uint color;

        internal readonly List<double> XList = new List<double>();
        internal readonly List<double> YList = new List<double>();
        internal readonly List<uint> ColourList = new List<uint>();

        internal ChartSeries(AxTChart chart, string name, uint color)
        {
            this.chart = chart;
            Name = name;
            this.color = color;
            xValues = new ChartValueList(chart, XList);
            yValues = new ChartValueList(chart, YList);
            pen = new ChartPen(chart) { Width = 1 };
        }

        public bool Active
        {
            get { return active; }
            set
            {
                active = value;
                chart.Invalidate();
            }
        }

        public uint Color
        {
            get { return color; }
            set
            {
                color = value;
                chart.Invalidate();
            }
        }

        public string Name { get; set; }

        public double this[int Index]
        {
            get { return yValues[Index]; }
            set { yValues[Index] = value; }
        }

        public IValueList XValues => xValues;
        public IValueList YValues => yValues;
        public IPen Pen => pen;

        public int AddXY(double AX, double AY, string ALabel, uint Value)
        {
            XList.Add(AX);
            YList.Add(AY);
            ColourList.Add(Value);
            chart.Invalidate();
            return XList.Count - 1;
        }

        public void Clear()
        {
            XList.Clear();
            YList.Clear();
            ColourList.Clear();
            chart.Invalidate();
        }
    }

    internal class ChartValueList : IValueList
    {
        private readonly AxTChart chart;
        private readonly List<double> values;

        internal ChartValueList(AxTChart chart, List<double> values)
        {
            this.chart = chart;
            this.values = values;
        }

        public int Count => values.Count;

        public double this[int Index]
        {
            get { return values[Index]; }
            set
            {
                values[Index] = value;
                chart.Invalidate();
            }
        }
    }

    /// <summary>
    /// Colours are OLE colours, red in the low byte. A pen with an owner repaints it when changed;
    /// the canvas pen has none, so setting it leaves what is drawn.
    /// </summary>
    internal class ChartPen : IPen
    {
        private readonly Control owner;
        private uint color;
        private int width;

        internal ChartPen(Control owner)
        {
            this.owner = owner;
        }

        public uint Color
        {
            get { return color; }
            set
            {
                color = value;
                owner?.Invalidate();
            }
        }

        public int Width
        {
            get { return width; }
            set
            {
                width = value;
                owner?.Invalidate();
            }
        }
    }

    internal class ChartBrush : IBrush
    {
        public uint Color { get; set; }
    }

    internal class ChartFont : IChartFont
    {
        public int Size { get; set; } = 8;
        public bool Bold { get; set; }
        public uint Color { get; set; }
    }

    /// <summary>
    /// Pixel positions are client pixels of the chart, the units of CalcXPosValue and CalcYPosValue.
    /// Opaque text is drawn on a box in the brush colour.
    /// </summary>
    internal class ChartCanvas : ICanvas
    {
        private readonly AxTChart chart;
        private readonly ChartBrush brush = new ChartBrush();
        private readonly ChartPen pen = new ChartPen(null) { Width = 1 };
        private readonly ChartFont font = new ChartFont();

        internal ChartCanvas(AxTChart chart)
        {
            this.chart = chart;
        }

        public IBrush Brush => brush;
        public IPen Pen => pen;
        public IChartFont Font => font;
        public ECanvasBackMode BackMode { get; set; } = ECanvasBackMode.cbmOpaque;

        public void TextOut(int X, int Y, string Text)
        {
            RotateLabel(X, Y, Text, 0);
        }

        /// <summary>
        /// The text's top left corner is at (X, Y) and it is turned RotDegree degrees anticlockwise
        /// about it.
        /// </summary>
        public void RotateLabel(int X, int Y, string St, int RotDegree)
        {
            chart.DrawOnCanvas(g =>
            {
                using (Font f = new Font(chart.Font.FontFamily, font.Size, font.Bold ? FontStyle.Bold : FontStyle.Regular))
                using (Brush text = new SolidBrush(AxTChart.ToColor(font.Color)))
                {
                    GraphicsState state = g.Save();
                    g.TranslateTransform(X, Y);
                    g.RotateTransform(-RotDegree);
                    if (BackMode == ECanvasBackMode.cbmOpaque)
                    {
                        using (Brush back = new SolidBrush(AxTChart.ToColor(brush.Color)))
                            g.FillRectangle(back, new RectangleF(PointF.Empty, g.MeasureString(St, f)));
                    }
                    g.DrawString(St, f, text, 0, 0);
                    g.Restore(state);
                }
            });
        }

        /// <summary>
        /// A line in the pen colour from (X0, Y0) to (X1, Y1) with its head at the end: HeadHeight
        /// pixels long and HeadWidth wide, filled with the brush colour when Filled. Z is the depth of
        /// a 3D chart and is not used on this flat one.
        /// </summary>
        public void Arrow(bool Filled, int X0, int Y0, int X1, int Y1, int HeadWidth, int HeadHeight, int Z)
        {
            chart.DrawOnCanvas(g =>
            {
                double length = Math.Sqrt((double)(X1 - X0) * (X1 - X0) + (double)(Y1 - Y0) * (Y1 - Y0));
                if (length == 0)
                    return;
                double ux = (X1 - X0) / length, uy = (Y1 - Y0) / length;
                PointF baseCentre = new PointF((float)(X1 - ux * HeadHeight), (float)(Y1 - uy * HeadHeight));
                PointF[] head =
                {
                    new PointF(X1, Y1),
                    new PointF((float)(baseCentre.X - uy * HeadWidth / 2), (float)(baseCentre.Y + ux * HeadWidth / 2)),
                    new PointF((float)(baseCentre.X + uy * HeadWidth / 2), (float)(baseCentre.Y - ux * HeadWidth / 2)),
                };
                using (Pen line = new Pen(AxTChart.ToColor(pen.Color), Math.Max(1, pen.Width)))
                {
                    g.DrawLine(line, X0, Y0, baseCentre.X, baseCentre.Y);
                    if (Filled)
                    {
                        using (Brush fill = new SolidBrush(AxTChart.ToColor(brush.Color)))
                            g.FillPolygon(fill, head);
                    }
                    g.DrawPolygon(line, head);
                }
            });
        }
    }

    /// <summary>
    /// The border is drawn round the whole control; the margins widen the space round the plot area.
    /// </summary>
    internal class ChartPanel : IPanel
    {
        private readonly AxTChart chart;
        private readonly ChartPen border;

        internal ChartPanel(AxTChart chart)
        {
            this.chart = chart;
            border = new ChartPen(chart) { Color = AxTChart.ToOle(System.Drawing.Color.Gray), Width = 1 };
        }

        /// <summary>
        /// No caller; the stand-in draws no gradient.
        /// </summary>
        public IGradient Gradient => null;
        public int MarginLeft { get; set; }
        public int MarginTop { get; set; }
        public int MarginRight { get; set; }
        public int MarginBottom { get; set; }
        public IPen Border => border;
    }
}
