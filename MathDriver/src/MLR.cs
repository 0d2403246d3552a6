/*
 * Fits y as a linear function of m variables by least squares and reports fit statistics. sqt2
 * builds the normal-equation matrix in zz, with the last row and column for the intercept, and its
 * right-hand side in a. chlk factors zz by Cholesky and solves in place, leaving the m slopes in
 * a[0..m-1] and the intercept in a[m]. sqt2 then writes residual statistics to dt and one value
 * per variable to v.
 */
using System;

namespace MathDriver
{
    class MLR
    {
        /// <summary>
        /// x holds one row of n observations per variable; a needs m+1 entries, dt 4 and v m, and
        /// the input in a is ignored.
        /// </summary>
        public void sqt2(double[][] x, double[] y, int m, int n, double[] a, double[] dt, double[] v)
        {
            int xi, xj, k,z1;
            double xx, p, temp, my, sq, lsq, sw, llsq, temp1;
            // Row-major with stride z1; the intercept's column of ones is implicit rather than
            // stored in x.
            double[] zz = new double[(m+ 1) * (m + 1)];
            z1 = m + 1;
            // Sum of the implicit ones column squared is the count n.
            zz[z1 * z1 - 1] = n;
            for (xi = 0; xi <= m - 1; xi++)
            {
                xx = 0.0;
                for (xj = 0;xj <= n - 1; xj++)
                    xx = xx + x[xi][xj];
                // Last row and column get each variable's sum, its product with the ones column.
                zz[m * z1 + xi] = xx;
                zz[xi * z1 + m] = xx;
            }
            for (xi = 0; xi <= m - 1; xi++)
            {
                for (xj = xi; xj <= m - 1; xj++)
                {
                    xx = 0.0;
                    for (k = 0; k <= n - 1; k++)
                        xx = xx + x[xi][k] * x[xj][k];
                    // Both halves are written, though chlk reads only the upper triangle.
                    zz[xj * z1 + xi] = xx;
                    zz[xi * z1 + xj] = xx;
                }
            }
            // a becomes the right-hand side. Example: m=1, n=3, x={1,2,3}, y={2,4,6} gives
            // zz={14,6,6,3} and a={28,12}, which chlk solves to slope a[0]=2 and intercept a[1]=0.
            a[m] = 0.0;
            for (xi = 0; xi <= n - 1; xi++)
                a[m] = a[m] + y[xi];
            for (xi = 0; xi <= m - 1; xi++)
            {
                a[xi] = 0.0;
                for (xj = 0; xj <= n - 1; xj++)
                    a[xi] = a[xi] + x[xi][xj] * y[xj];
            }

            // chlk overwrites zz and replaces a with the solution; dt and v stay untouched if it
            // fails.
            if (chlk(zz, z1, 1, a) < 0)
            {
                // The normal equations could not be factored, so the coefficients are all 0: no fit.
                for (xi = 0; xi <= m; xi++) a[xi] = 0.0;
                return;
            }
            sw = 0.0;
            for (xi = 0; xi <= n - 1; xi++) sw = sw + y[xi] / n;
            sq = 0.0;
            lsq = 0.0;
            llsq = 0.0;
            // sq sums squared residuals, lsq squared deviations of y from its mean sw, llsq
            // squared deviations of the prediction from sw.
            for (xi = 0; xi <= n - 1; xi++)
            {
                p = a[m];
                for (xj = 0; xj <= m - 1; xj++)
                    p = p + a[xj] * x[xj][xi];
                sq = sq + (y[xi] - p) * (y[xi] - p);
                lsq = lsq + (y[xi] - sw) * (y[xi] - sw);
                llsq = llsq + (sw - p) * (sw - p);
            }
            temp = System.Math.Sqrt(sq / n);
            my = System.Math.Sqrt(1.0 - sq / lsq);
            // xx is the residual sum with term xi dropped, without refitting; a variable whose
            // removal barely raises the residual gets v near 0.
            for (xi = 0; xi <= m - 1; xi++)
            {
                xx = 0.0;
                for (xj = 0; xj <= n - 1; xj++)
                {
                    temp1 = a[m];
                    for (k = 0; k <= m - 1; k++)
                        if (k != xi)
                            temp1 = temp1 + a[k] * x[k][xj];
                    xx = xx + (y[xj] - temp1) * (y[xj] - temp1);
                }
                v[xi]= System.Math.Sqrt(1.0 - sq / xx);
            }
            // Order: residual sum of squares, sqrt(sq/n), multiple correlation, regression sum of
            // squares.
            dt[0] = sq;
            dt[1] = temp;
            dt[2] = my;
            dt[3] = llsq;

        }
        /// <summary>
        /// Solves a symmetric n×n system (row-major in a) for m right-hand sides (n×m row-major in
        /// d), overwriting a's upper triangle with U where A=UᵀU. Returns -2 when a pivot is
        /// negative or too small to change 1.0, otherwise 2.
        /// </summary>
        private int chlk(double[] a, int n, int m, double[] d)
        {
            int i, j, k, nj, mj;
            if ((a[0] + 1.0 == 1.0) || (a[0] < 0.0))
            {
                return -2;
            }
            a[0] = System.Math.Sqrt(a[0]);
            for (j = 1; j <= n - 1; j++) a[j] = a[j] / a[0];
            for (i = 1; i <= n - 1; i++)
            {
                nj = i * n + i;
                for (j = 1; j <= i; j++)
                {
                    mj = (j - 1) * n + i;
                    a[nj] = a[nj] - a[mj] * a[mj];
                }
                if ((a[nj] + 1.0 == 1.0) || (a[nj] < 0.0))
                {
                    return -2;
                }
                a[nj] = System.Math.Sqrt(a[nj]);
                if (i != n - 1)
                {
                    for (j = i + 1; j <= n - 1; j++)
                    {
                        // U[i][j] is the entry minus the dot product of columns i and j above row
                        // i, over the new diagonal.
                        mj = i * n + j;
                        for (k = 1; k <= i; k++) a[mj] = a[mj] - a[(k - 1) * n + i] * a[(k - 1) * n + j];
                        a[mj] = a[mj] / a[nj];
                    }
                }
            }
            // Forward substitution solves Uᵀz = d.
            for (j = 0; j <= m - 1; j++)
            {
                d[j] = d[j] / a[0];
                for (i = 1; i <= n - 1; i++)
                {
                    nj = i * n + i;
                    mj = i * m + j;
                    for (k = 1; k <= i; k++) d[mj] = d[mj] - a[(k - 1) * n + i] * d[(k - 1) * m + j];
                    d[mj] = d[mj] / a[nj];
                }
            }
            // Back substitution solves Ux = z from the last row up, leaving x in d.
            for (j = 0; j <= m - 1; j++)
            {
                nj = (n - 1) * m + j;
                d[nj] = d[nj] / a[n * n - 1];
                for (k = n - 1; k >= 1; k--)
                {
                    nj = (k - 1) * m + j;
                    for (i = k; i <= n - 1; i++)
                    {
                        mj = (k - 1) * n + i;
                        d[nj] = d[nj] - a[mj] * d[i * m + j];
                    }
                    mj = (k - 1) * n + k - 1;
                    d[nj] = d[nj] / a[mj];
                }
            }
            return 2;
        }

    }
}
