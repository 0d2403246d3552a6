/*
 * Fits a polynomial of a given degree to points by least squares and returns its coefficients from
 * the constant term up. MultiLine builds the normal equations as an augmented matrix, using only
 * the first length points. Entry [i, j] is the sum of x^(i+j), and the last column is the sum of
 * x^i·y. ComputGauss then solves the matrix by Gaussian elimination with partial pivoting and back
 * substitution, changing it in place.
 */
using System;

namespace SolbeRa.Arithmetic
{
    public class leastSquare
    {
        //多项式最小二乘拟合函数
        public static double[] MultiLine(double[] arrX, double[] arrY, int length, int dimension)
        {
            int n = dimension + 1; //是指需要求解的线性方程数量 n  个

            // For degree 2 this is a 3×4 matrix with rows [Σ1, Σx, Σx², Σy], [Σx, Σx², Σx³, Σxy]
            // and [Σx², Σx³, Σx⁴, Σx²y].
            double[,] Guass = new double[n, n + 1]; //Guass[n][n+1]是增广矩阵

            //构造增广矩阵

            for (int i = 0; i < n; ++i)
            {
                int j;
                for (j = 0; j < n; ++j)
                    Guass[i, j] = SumArr(arrX, j + i, length);
                Guass[i, j] = SumArr(arrX, i, arrY, 1, length);
            }
            return ComputGauss(Guass, n);
        }
        //求横坐标X的n次幂之和
        //参数：数据数组，幂次，点的个数
        public static double SumArr(double[] arr, int n, int length)
        {
            //求横坐标X的n次幂之和
            //数据，幂次，点的个数
            double s = 0;

            for (int i = 0; i < length; i++)
            {
                // A zero base with power 0 counts as 1, so the [0,0] entry equals the number of
                // points.
                if (arr[i] != 0 || n != 0)
                    s = s + Math.Pow(arr[i], n);
                else s++;
            }
            return s;
        }
        //求X的n1次幂与Y的n2次幂乘积之和
        //参数：X数组，X的幂次，Y数组，Y的幂次，点的个数
        public static double SumArr(double[] arr1, int n1, double[] arr2, int n2, int length)
        {
            //求X的n1次幂与Y的n2次幂乘积之和
            //数据，幂次，点的个数
            double s = 0;

            for (int i = 0; i < length; i++)
            {
                // Math.Pow gives 1 for 0^0, so a zero base with power 0 keeps the other factor.
                s = s + Math.Pow(arr1[i], n1) * Math.Pow(arr2[i], n2);
            }

            return s;
        }
        //计算高斯点阵
        public static double[] ComputGauss(double[,] Guass, int n)
        {
            //使用高斯消元法求解线性方程组
            int i, j, r, k;
            double temp, m, s;

            double[] de = new double[n];
            for (i = 0; i < n; i++) de[i] = 0; //de矩阵用来存放最终求解的结果

            //为保证数值稳定性

            for (j = 0; j < n; j++)
            {
                m = 0;
                r = j;
                //从j行以下找出第J列绝对值最大的行
                for (i = j; i < n; i++)
                {
                    // The pivot is the row with the largest absolute value in column j, which
                    // keeps the division by Guass[j, j] away from small numbers.
                    if (Math.Abs(Guass[i, j]) > m)
                    {
                        m = Math.Abs(Guass[i, j]);
                        r = i;
                    }
                }
                if (r != j) //如果r不在第j行，则交换j和r行的值
                {
                    for (k = j; k < n + 1; k++)
                    {
                        temp = Guass[j, k];
                        Guass[j, k] = Guass[r, k];
                        Guass[r, k] = temp;

                    }

                }
                // An all-zero pivot column means the system is singular; the zero-filled result is
                // returned, since no coefficient has been set yet.
                if (m == 0) //如果系数方程组是奇异的，则不能计算出一个确定的解。

                    return de; //返回求解的结果
                for (i = j + 1; i < n; i++)
                {
                    s = Guass[i, j];
                    for (k = j; k < n + 1; k++)
                        Guass[i, k] = Guass[i, k] - Guass[j, k] * s / Guass[j, j];
                }
            }
            ////回代过程
            for (i = n - 1; i >= 0; i--)
            {
                s = 0;
                for (j = i + 1; j < n; j++)
                    s = s + Guass[i, j] * de[j];
                // Back substitution fills the coefficients from the highest degree down, each one
                // using those already found.
                de[i] = (Guass[i, n] - s) / Guass[i, i];
            }

            return de; //返回的结果存储在de数组中
        }
    }
}
