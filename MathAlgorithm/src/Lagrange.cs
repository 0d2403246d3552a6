/*
 * Evaluates Lagrange interpolation over sample points x and y, which the search code expects in
 * ascending x order. GetValue picks three consecutive points around the query and evaluates the
 * quadratic through them, or uses a constant or straight line for one or two points. itemNum is
 * set from x.Length only in the constructor, so replacing x later also needs itemNum updated.
 */
using System;

namespace MathAlgorithm
{
    public class Lagrange
    {
        private double[] x_ = null;
        private double[] y_ = null;

        private int itemNum_ = 0;
        #region 属性
        public double[] x
        {
            get { return x_; }
            set
            {
                x_ = value;
            }
        }
        public double[] y
        {
            get { return y_; }
            set
            {
                y_ = value;
            }
        }

        public int itemNum
        {
            get { return itemNum_; }
            set
            {
                itemNum_ = value;
            }
        }
        #endregion
        #region 构造函数
        public Lagrange(double[] x, double[] y)
        {
            this.x = x;
            this.y = y;
            itemNum = x.Length;
        }
        #endregion
        #region 插值函数 ( )
        public double GetValue(double xValue)
        {
            int i1 = 0, i2 = 0;
            double yValue = 0.0;
            if (itemNum < 1)
                return yValue ;
            if (itemNum == 1)
            {
                yValue = y[0];
                return yValue;
            }
            if (itemNum == 2)
            {
               // Straight line through the two points, also used to extrapolate outside them.
               yValue = (y[0] * (xValue - x[1]) - y[1] * (xValue - x[0])) / (x[0] - x[1]);
               return yValue ;
            }
            // Queries at or left of x[1] use points 0..2, and queries at or right of x[itemNum-2]
            // use the last three, which covers extrapolation past either end.
            if (xValue <= x[1])
            {
                i1 = 0;
                i2 = 2;
            }
            else if (xValue >= x[itemNum-2])
            {
                i1 = itemNum - 3;
                i2 = itemNum - 1;
            }
            else
            {
                i1 = 1;
                i2 = itemNum;
                // Binary search on one-based bounds until they are adjacent: for x = {0,1,2,3,4}
                // and xValue 1.6 it ends with i1=2, i2=3, giving indices 1 and 2.
                while (i2-i1 != 1)
                {
                    int i3 = (i1 + i2) / 2;
                    if (xValue < x[i3 - 1])
                        i2 = i3;
                    else
                        i1 = i3;
                }
                i1 = i1 - 1;
                i2 = i2 - 1;
                // Widens to three points toward the nearer neighbour: for 1.6, x=2 is nearer than
                // x=1, so the window becomes indices 1..3.
                if (Math.Abs(xValue - x[i1]) < Math.Abs(xValue - x[i2]))
                    i1 = i1 - 1;
                else
                    i2 = i2 + 1;
            }
            double f1=0;
            // Each basis term multiplies (xValue - x[i]) / (x[k] - x[i]) over the other window
            // points; equal x values divide by zero.
            for (int k = i1; k <= i2; k++)
            {
                f1 = 1.0;
                for (int i = i1; i <= i2; i++)
                    if (i != k)
                        f1 *= (xValue - x[i]) / (x[k] - x[i]);
                yValue += f1 * y[k];
            }
            return yValue;
        }
        #endregion
    }
}
