/*
 * Draws measuring marks on a TeeChart control by adding data points to its series, whose
 * connecting lines trace the shapes. Series 0 holds the passing marks (cross, rectangle, vertical
 * line, width or height measure), series 1 a horizontal threshold line and series 2 a horizontal
 * baseline. A width or height measure takes three calls in order: the First call stores the press
 * point in zoomMouseX and zoomMouseY, the Arrow call redraws from that point to the current mouse
 * position, and the Last call writes the distance as text on the canvas and returns it with two
 * decimals. Start sends a press to the first drawing of the chosen tool.
 */
using System;
using System.Windows.Forms;

namespace DXWindowsApplication2
{
    class Zoom
    {
        /// <summary>
        /// Series 0, 1 and 2 of this chart must exist, since every drawing method indexes them
        /// directly.
        /// </summary>
        AxTeeChart.AxTChart chart;

        double zoomMouseX;//保存放大轴变化时鼠标按下时对应的数据坐标X值
        double zoomMouseY;//保存放大圆变化时鼠标按下时对应的数据坐标Y值

        public Zoom(AxTeeChart.AxTChart axtc)
        {
            chart = axtc;
        }

        /// <summary>
        /// Adds five points, the last repeating the first, so the joined line closes the outline
        /// back at the top-left corner.
        /// </summary>
        public void DrawRect(double left, double up, double right, double down)
        {
            this.Clear();
            chart.Series(0).AddXY(left, up, "", 0);
            chart.Series(0).AddXY(left, down, "", 0);
            chart.Series(0).AddXY(right, down, "", 0);
            chart.Series(0).AddXY(right, up, "", 0);
            chart.Series(0).AddXY(left, up, "", 0);
        }

        /// <summary>
        /// The line runs between the fixed data values -10000 and 80000, not the current left axis
        /// limits.
        /// </summary>
        public void DrawV_Line(double x)
        {
            this.Clear();
            chart.Series(0).AddXY(x, -10000, "", 0);
            chart.Series(0).AddXY(x, 80000, "", 0);
        }

        /// <summary>
        /// Clearing series 1 first leaves only one threshold line, from x = -100 to x = 2500,
        /// whatever the bottom axis range.
        /// </summary>
        public void DrawThresholdLine(double y)
        {
            chart.Series(1).Clear();
            chart.Series(1).AddXY(-100, y, "", 0);
            chart.Series(1).AddXY(2500, y, "", 0);
        }

        public void DrawBaseLine(double y)
        {
            chart.Series(2).Clear();
            chart.Series(2).AddXY(-100, y, "", 0);
            chart.Series(2).AddXY(2500, y, "", 0);
        }

        /// <summary>
        /// Draws a vertical tick one tenth of the left axis span long, centred on the press point,
        /// and ends back at (x, y). For example, a left axis from 0 to 1000 gives a tick from y +
        /// 50 to y - 50.
        /// </summary>
        public void DrawWidthFirstLine(double x, double y)
        {
            this.Clear();
            zoomMouseX = x;
            zoomMouseY = y;
            double height;
            height = chart.Axis.Left.Maximum - chart.Axis.Left.Minimum;
            chart.Series(0).AddXY(x, y, "", 0);
            chart.Series(0).AddXY(x, y + height / 20, "", 0);
            chart.Series(0).AddXY(x, y - height / 20, "", 0);
            chart.Series(0).AddXY(x, y, "", 0);
        }

        public void DrawWidthArrowLine(double x)
        {
            this.Clear();
            double width;
            double height;
            width = chart.Axis.Bottom.Maximum - chart.Axis.Bottom.Minimum;
            height = chart.Axis.Left.Maximum - chart.Axis.Left.Minimum;
            // Redraws the start tick from the stored point, because Clear above removed it, and
            // then adds the line across to x.
            chart.Series(0).AddXY(zoomMouseX, zoomMouseY, "", 0);
            chart.Series(0).AddXY(zoomMouseX, zoomMouseY + height / 20, "", 0);
            chart.Series(0).AddXY(zoomMouseX, zoomMouseY - height / 20, "", 0);
            chart.Series(0).AddXY(zoomMouseX, zoomMouseY, "", 0);
            chart.Series(0).AddXY(x, zoomMouseY, "", 0);
            // Arrowhead sizes scale with the axis spans: a bottom axis from 0 to 1200 gives
            // xLength 10, and a left axis from 0 to 600 gives yLength 10.
            double xLength = width / 120;
            double yLength = height / 60;

            chart.Refresh();
            chart.Canvas.BackMode = TeeChart.ECanvasBackMode.cbmTransparent;
            // The two barbs go back from x toward the press point, so the head always points away
            // from where the measure began.
            if (x - zoomMouseX > 0)
            {
                chart.Series(0).AddXY(x - xLength, zoomMouseY - yLength, "", 0);
                chart.Series(0).AddXY(x, zoomMouseY, "", 0);
                chart.Series(0).AddXY(x - xLength, zoomMouseY + yLength, "", 0);
            }
            else
            {
                chart.Series(0).AddXY(x + xLength, zoomMouseY - yLength, "", 0);
                chart.Series(0).AddXY(x, zoomMouseY, "", 0);
                chart.Series(0).AddXY(x + xLength, zoomMouseY + yLength, "", 0);
            }
            // Ends with a tick at x of the same size as the start tick.
            chart.Series(0).AddXY(x, zoomMouseY, "", 0);
            chart.Series(0).AddXY(x, zoomMouseY + height / 20, "", 0);
            chart.Series(0).AddXY(x, zoomMouseY - height / 20, "", 0);
            chart.Series(0).AddXY(x, zoomMouseY, "", 0);
        }

        /// <summary>
        /// Adds no points; it repaints and writes the label in pixels, turning data values into
        /// screen positions with CalcXPosValue and CalcYPosValue.
        /// </summary>
        public String DrawWidthLastLine(double x)
        {
            chart.Refresh();
            chart.Canvas.BackMode = TeeChart.ECanvasBackMode.cbmTransparent;
            // Example: zoomMouseX 10 and x 40 give width 30, so the label goes at data x 20, one
            // third along from the left end, 16 pixels above the line, and "30.00" is returned.
            double width = x - zoomMouseX;
            if (width > 0)
                chart.Canvas.TextOut(chart.Axis.Bottom.CalcXPosValue(zoomMouseX + (x - zoomMouseX) / 3), chart.Axis.Left.CalcYPosValue(zoomMouseY) - 16, width.ToString("0.00"));
            else
            {
                // Dragging leftward gives a negative difference, so the label and the return value
                // are the absolute distance.
                width = -width;
                chart.Canvas.TextOut(chart.Axis.Bottom.CalcXPosValue(x + (zoomMouseX - x) / 3), chart.Axis.Left.CalcYPosValue(zoomMouseY) - 16, width.ToString("0.00"));
            }
            return width.ToString("0.00");
        }

        /// <summary>
        /// Same as the width tick, turned on its side: a horizontal tick one tenth of the bottom
        /// axis span long.
        /// </summary>
        public void DrawHeightFirstLine(double x, double y)
        {
            this.Clear();
            zoomMouseX = x;
            zoomMouseY = y;
            double width;
            width = chart.Axis.Bottom.Maximum - chart.Axis.Bottom.Minimum;
            chart.Series(0).AddXY(x, y, "", 0);
            chart.Series(0).AddXY(x + width / 20, y, "", 0);
            chart.Series(0).AddXY(x - width / 20, y, "", 0);
            chart.Series(0).AddXY(x, y, "", 0);
        }

        public void DrawHeightArrowLine(double y)
        {
            this.Clear();
            double width;
            double height;
            width = chart.Axis.Bottom.Maximum - chart.Axis.Bottom.Minimum;
            height = chart.Axis.Left.Maximum - chart.Axis.Left.Minimum;
            chart.Series(0).AddXY(zoomMouseX, zoomMouseY, "", 0);
            chart.Series(0).AddXY(zoomMouseX + width / 20, zoomMouseY, "", 0);
            chart.Series(0).AddXY(zoomMouseX - width / 20, zoomMouseY, "", 0);
            chart.Series(0).AddXY(zoomMouseX, zoomMouseY, "", 0);
            chart.Series(0).AddXY(zoomMouseX, y, "", 0);
            double xLength = width / 120;
            double yLength = height / 60;
            // Barbs sit yLength back toward the start point and xLength to each side, so the head
            // points away from the press point.
            if (y - zoomMouseY > 0)
            {
                chart.Series(0).AddXY(zoomMouseX - xLength, y - yLength, "", 0);
                chart.Series(0).AddXY(zoomMouseX, y, "", 0);
                chart.Series(0).AddXY(zoomMouseX + xLength, y - yLength, "", 0);
            }
            else
            {
                chart.Series(0).AddXY(zoomMouseX - xLength, y + yLength, "", 0);
                chart.Series(0).AddXY(zoomMouseX, y, "", 0);
                chart.Series(0).AddXY(zoomMouseX + xLength, y + yLength, "", 0);
            }
            chart.Series(0).AddXY(zoomMouseX, y, "", 0);
            chart.Series(0).AddXY(zoomMouseX + width / 20, y, "", 0);
            chart.Series(0).AddXY(zoomMouseX - width / 20, y, "", 0);
            chart.Series(0).AddXY(zoomMouseX, y, "", 0);
        }

        public String DrawHeightLastLine(double y)
        {
            chart.Refresh();
            chart.Canvas.BackMode = TeeChart.ECanvasBackMode.cbmTransparent;
            // Example: zoomMouseY 100 and y 300 give 200; the label is placed at zoomMouseX,
            // halfway up at data y 200.
            double height = y - zoomMouseY;
            if (height > 0)
                chart.Canvas.TextOut(chart.Axis.Bottom.CalcXPosValue(zoomMouseX), chart.Axis.Left.CalcYPosValue((y + zoomMouseY) / 2), height.ToString("0.00"));
            else
            {
                height = -height;
                chart.Canvas.TextOut(chart.Axis.Bottom.CalcXPosValue(zoomMouseX), chart.Axis.Left.CalcYPosValue((y + zoomMouseY) / 2), height.ToString("0.00"));
            }
            return height.ToString("0.00");
        }

        /// <summary>
        /// Draws a small X whose two strokes cross at (x, y); the point order goes corner to
        /// corner, back through the centre, then along the other diagonal.
        /// </summary>
        public void DrawFree(double x, double y)
        {
            this.Clear();
            double width;
            double height;
            width = (chart.Axis.Bottom.Maximum - chart.Axis.Bottom.Minimum) / 150;
            height = (chart.Axis.Left.Maximum - chart.Axis.Left.Minimum) / 80;
            chart.Series(0).AddXY(x - width, y - height, "", 0);
            chart.Series(0).AddXY(x + width, y + height, "", 0);
            chart.Series(0).AddXY(x, y, "", 0);
            chart.Series(0).AddXY(x - width, y + height, "", 0);
            chart.Series(0).AddXY(x + width, y - height, "", 0);
        }

        /// <summary>
        /// Starts the tool of state at the press point (x, y), in axis units: the free cursor's cross,
        /// the first tick of a width or height measure, or the threshold or baseline line at y. The
        /// other tools draw nothing until the mouse moves.
        /// </summary>
        public void Start(ZoomState state, double x, double y)
        {
            switch (state)
            {
                case ZoomState.everypoint:
                    DrawFree(x, y);
                    break;
                case ZoomState.width:
                    DrawWidthFirstLine(x, y);
                    break;
                case ZoomState.height:
                    DrawHeightFirstLine(x, y);
                    break;
                case ZoomState.threshold:
                    DrawThresholdLine(y);
                    break;
                case ZoomState.baseline:
                    DrawBaseLine(y);
                    break;
            }
        }

        /// <summary>
        /// Only series 0 is emptied, so the threshold line and baseline stay on the chart while
        /// other marks are redrawn.
        /// </summary>
        public void Clear()
        {
            chart.Series(0).Clear();
        }
    }
}
