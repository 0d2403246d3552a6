/*
 * Stand-alone numeric helpers with no shared state: extrema, rounding, inclusive 1-based range
 * sums and means, nearest-value lookup, a same-length derivative, sample standard deviation,
 * Euclidean norm and sign. Each method reads only its arguments, so any of them can be called
 * alone and in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolbeRa.Arithmetic
{
    public class ZensaTia
    {
        public double max(double[] p)
        {
            //最大寻找
            double maxnum = 0;
            // Starts from 0 rather than the first element: {-3, -1} gives 0, as does an empty
            // array.
            for (int i = 0; i < p.Length; i++)
            {

                if (p[i] > maxnum)
                {
                    maxnum = p[i];
                }

            }

            return maxnum;
        }

        public double min(double[] p)
        {
            //最小寻找
            double minnum = 0;
            // Mirrors max: an array with no negative value gives 0.
            for (int i = 0; i < p.Length; i++)
            {

                if (p[i] < minnum)
                {
                    minnum = p[i];
                }

            }
            return minnum;
        }

        public int round(double a)
        {
            //进退入
            int result = 0;

            // Half values go away from zero: 0.5 → 1, -1.5 → -2.
            result = Convert.ToInt32(Math.Round(a, MidpointRounding.AwayFromZero));

            return result;

        }

        public double Mean(double[] Y, int start, int end)
        {
            //求平均值
            double retnum = 0;

            // Indices are 1-based and inclusive; Mean(Y, 1, Y.Length) averages the whole array.
            for (int i = start - 1; i < end; i++)
            {

                retnum = retnum + Y[i];

            }

            retnum = retnum / (end - start + 1);
            return retnum;
        }

        public double Sum(double[] Y, int start, int end)
        {
            //求和
            double retnum = 0;
            // An empty range such as Sum(Y, 3, 2) loops zero times and returns 0.
            for (int i = start - 1; i < end; i++)
            {
                retnum = retnum + Y[i];
            }
            return retnum;
        }
        //Val2ind:找到最近点的索引和值,ref:index索引列表,ref:找到的最近点的数组,参数：X数组，val值
        //x:数据列表
        //val:要查找的值
        public void Val2ind(double[] x, double val, ref List<int> index, ref List<double> closestval)
        {
            int xlength = x.Length;
            int i = 0;
            double[] temp = new double[xlength];

            //为每个点的X值做差
            for (i = 0; i < xlength; i++)
            {
                temp[i] = Math.Abs(x[i] - val);          //每个点与val的差的绝对值
            }

            //寻找峰点对应的X下标
            for (i = 1; i <= xlength; i++)
            {
                // With x = {1, 3, 5} and val 4, both 3 and 5 lie 1 away, so index receives 2 and
                // 3.
                if ((temp[i - 1] - temp.Min()) == 0)
                {
                    index.Add(i);                       //最近点的索引（从1开始）
                    closestval.Add(x[i - 1]);           //最近点的值
                }
            }
        }


        //一阶差分(参考该函数http://cn.mathworks.com/help/matlab/ref/diff.html)
        public double[] deriv(double[] a)
        {
            int n = a.Length;
            double[] d = new double[n];

            d[0] = a[1] - a[0];
            d[n - 1] = a[n - 1] - a[n - 2];
            for (int i = 1; i < (n - 1); i++)
            {

                // For a = {0, 2, 6, 12} this gives d = {2, 3, 5, 6}.
                d[i] = (a[i + 1] - a[i - 1]) / 2;

            }
            return d;
        }

        //求标准差
        public double StdDev(double[] a)
        {
            //标准差
            double sums = 0;
            for (int k = 0; k < a.Length; k++) { sums += (a[k]); }
            double average = sums / a.Length;

            double variancesums = 0;
            for (int k = 0; k < a.Length; k++) { variancesums += (a[k] - average) * (a[k] - average); }
            // {1, 3} has mean 2 and squared deviations summing to 2; dividing by n-1 gives
            // variance 2 and a result of about 1.414.
            double variance = variancesums / (a.Length - 1);
            double standardVariance = Math.Sqrt(variance);
            return standardVariance;
        }

        //求Norm
        public double Norm(double[] p)
        {
            //Norm
            double normsum = 0;
            for (int i = 0; i < p.Length; i++)
            {
                normsum = normsum + Math.Pow(p[i], 2);
            }
            double result = Math.Sqrt(normsum);
            return result;
        }
        //求符号
        public double Sign(double d)
        {
            double result = 0;
            if (d != 0)
            {
                // d/|d| gives ±1 for any non-zero finite d; infinities give NaN as ∞/∞.
                result = d / Math.Abs(d);
            }
            else
            {
                result = 0;
            }
            return result;
        }
    }
}
