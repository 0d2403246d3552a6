/*
 * Interpolates a y value at a given x from sample points with a Lagrange polynomial through at
 * most three neighbouring samples. The constructor stores both arrays and captures the point
 * count. GetValue picks the method by that count: a constant for one point, a straight line for
 * two, and for three or more a quadratic through the three samples nearest the query. Those
 * samples are found by binary search, which relies on x being ascending.
 */
using System;

namespace SolbeRa.Arithmetic
{
    public class LagrangeInterpolation
    {
        double[] xData;
        public double[] x
        {
            get { return xData; }
            set { xData = value; }
        }
        double[] yData;
        public double[] y
        {
            get { return yData; }
            set { yData = value; }
        }
        /// <summary>
        /// Taken from x.Length at construction; assigning a new array to x later leaves it
        /// unchanged.
        /// </summary>
        int itemnum;
        public int itemNum
        { 
            get { return itemnum; } 
            set { itemnum = value; } 
        }
        //初始化拉格朗日插值值
        public LagrangeInterpolation(double[] x, double[] y)
        {
            this.x = x;
            this.y = y;
            itemNum = x.Length;
        }
        //求指定值的插值值
        public double GetValue(double xValue)
        {

            int first = 0, last;
           double yValue = 0.0f;
            if (itemNum > 1)
            {
                if (itemNum == 2)
                {
                    yValue = (y[0] * (xValue - x[1]) - y[1] * (xValue - x[0])) / (x[0] - x[1]);
                    return yValue;
                }
                else
                {
                    if (xValue <= x[1])
                    {
                        first = 0;
                        last = 2;
                    }
                    else if (xValue >= x[itemNum - 2])
                    {
                        first = itemNum - 3;
                        last = itemNum - 1;
                    }
                    else
                    {
                        // The 1-based binary search ends with x[first-1] <= xValue < x[last-1].
                        // For x = {0,1,2,3,4} and xValue 2.3 it ends at 0-based 2 and 3, and 2.3
                        // being nearer 2 adds index 1, giving points 1..3.
                        first = 1; last = itemNum;
                        while (last - first != 1)
                        {
                            int d = (first + last) / 2;
                            if (xValue < x[d - 1]) last = d;
                            else first = d;
                        }
                        first--; last--;
                        if (Math.Abs(xValue - x[first]) < Math.Abs(xValue - x[last])) first--; else last++;
                    }
                    int i = first;
                    while (i <= last)
                    {
                        double m = 1.0f;
                        for (int j = first; j <= last; j++)
                            if (j != i)
                                m *= (xValue - x[j]) / (x[i] - x[j]);
                        yValue = yValue + m * y[i];
                        i++;
                    }

                    return yValue;
                }
            }
            else if (itemnum == 1)
            {
                yValue = y[0];
                return yValue;
            }

            return yValue;
        }
    }
}
