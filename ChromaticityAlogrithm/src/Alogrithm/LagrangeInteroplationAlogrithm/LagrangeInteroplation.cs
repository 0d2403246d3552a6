/*
 * Evaluates polynomials through sample points (x, f) at query points xi, returning a new array
 * aligned with xi, or null when any input is null. The first method builds one Lagrange polynomial
 * over every sample. The second walks ascending samples and ascending queries together, fitting a
 * local cubic through four neighbouring samples and falling back to a linear fit or the first
 * value near the ends.
 */
using System;

namespace ChromaticityAlogrithm.Alogrithm.LagrangeInteroplationAlogrithm {
    public sealed class LagrangeInteroplation {
        /// <summary>
        /// 拉格朗日插值算法
        /// </summary>
        /// <param name="x">x0,...,xn</param>
        /// <param name="f">y0,...,yn</param>
        /// <param name="xi">xm,...,xn</param>
        /// <returns>fx</returns>
        public static Double[] getLagrangeInteroplation( double[] x, double[] f, double[] xi ) {
            // 拉格朗日插值算法
            if( null == x || null == f || null == xi ) return null;

            double[] fx = new double[xi.Length];
            double[] L = new double[xi.Length];

            // For each sample p, L is reset to 1 and multiplied up into the basis polynomial L_p
            // evaluated at every xi, then f[p]·L_p is added into fx.
            for( int p = 0; p < f.Length; p++ ) {
                //lp 赋值
                for( int q = 0; q < L.Length; q++ )
                    L[q] = 1;

                for( int q = 0; q < f.Length; q++ ) {
                    if( p != q ) {
                        // 计算 lp
                        double[] tmp = new double[xi.Length];
                        for( int i = 0; i < xi.Length; i++ ) {
                            tmp[i] = xi[i] - x[q];
                        }

                        for( int i = 0; i < xi.Length; i++ ) {
                            // Equal x values make this denominator zero, giving infinity or NaN.
                            L[i] = (L[i] * tmp[i] / (x[p] - x[q]));
                        }
                    }
                }

                // 拉格朗日插值近似
                for( int i = 0; i < xi.Length; i++ ) {
                    fx[i] = fx[i] + (L[i] * f[p]);
                }
            }

            return fx;
        }

        /// <summary>
        /// 使用简单插值算法
        /// </summary>
        /// <param name="x">自变量</param>
        /// <param name="f">因变量</param>
        /// <param name="xi">自变量的插值点</param>
        /// <returns>因变量的插值点</returns>
        public static double[] getSimpleLagrangeInteroplation( double[] x, double[] f, double[] xi ) {
            if( null == x || null == f || null == xi || x.Length != f.Length ) return null;

            // 拉格朗日插值算法(简单算法,只需要两个点或者最多三个点就可以计算出数排行原始数值 差的太多)

            double[] v = new double[xi.Length];
            int i = 0, left = 0, right = 0;
            double xt = 0, lt = 1, v_temp;
            // Both indices only move forward, so x and xi must be ascending; k is stepped back
            // after each result so the next query is tested against the same sample.
            for( int k = 0; k < x.Length && i < xi.Length; k++ ) {
                xt = xi[i];
                if( xt < x[k] ) {
                    // Takes samples k-2..k+1 around xt, which lies between x[k-1] and x[k]; e.g.
                    // x={0,1,2,3,4}, xt=2.5 gives k=3 and indices 1..4.
                    left = k - 2;
                    right = k + 1;

                    if( left < 0 || right > x.Length - 1 ) {
                        if( k == 0 ) {
                            // xt lies below the first sample, so f[0] is used unchanged.
                            v_temp = f[k];
                        } else {
                            // 线性关系(其实算出来是一样的)
                            v_temp = f[k - 1] * (xt - x[k]) / (x[k - 1] - x[k]) + f[k] * (xt - x[k - 1]) / (x[k] - x[k - 1]);
                        }
                    } else {
                        // 一般公式
                        v_temp = 0;
                        for( int j = left; j <= right; j++ ) {
                            lt = 1;
                            for( int r = left; r <= right; r++ ) {
                                if( r != j ) lt *= ( xt - x[r] ) / ( x[j] - x[r] );
                            }
                            v_temp += lt * f[j];
                        }
                    }

                    // 更新
                    k -= 1;
                    v[i++] = v_temp;
                }
            }
            return v;
        }


    }
}
